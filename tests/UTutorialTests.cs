/*
 * Checks the tutorial hint. On level 0, the hint shows until the first score change or the first
 * move. On level 1, it is hidden at once.
 */
using UnityEngine;
using Xunit;

public class UTutorialTests : SceneTest
{
    WorldManager world;
    PlayerController playerController;
    GameObject hint;

    void Build(int level)
    {
        world = World(level);
        playerController = Add<Player>().gameObject.AddComponent<PlayerController>();
        var tutorial = Add<UTutorial>();
        hint = tutorial.tutorialRoot = new GameObject("hint");
        // The hint starts opposite to its expected state, so each assert shows that the tutorial
        // set it.
        hint.SetActive(level != 0);
        Engine.Step(0.1f);
    }

    [Fact]
    public void OnTheFirstLevelTheHintShowsUntilTheFirstScoreChange()
    {
        Build(0);
        Assert.True(hint.activeSelf);

        world.scoreChangedEvent.Invoke();
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void OnTheFirstLevelTheHintHidesOnTheFirstMove()
    {
        Build(0);
        var tile = Add<Tile>();

        playerController.onPlayerMovementStartedEvent.Invoke(tile, tile, EDirection.Up);
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void OnAnotherLevelTheHintIsHiddenAtOnce()
    {
        Build(1);
        Assert.False(hint.activeSelf);
    }
}
