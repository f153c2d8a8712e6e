/*
 * Tests how the worm view answers player moves. A start toward a different tile turns the worm,
 * stretches its blend shapes over the expand time, triggers Run and raises its start event. The
 * end shrinks it back, triggers Hit and passes on the end tile. A move to the same tile, an end
 * without a start, or a disabled view does nothing.
 */
using UnityEngine;
using Xunit;

public class WormPlayerViewTests : SceneTest
{
    readonly GameConfig config;
    readonly PlayerController playerController;
    readonly WormPlayerView worm;
    readonly Tile start, oneRight, twoRight;
    int starts;
    Tile endTile;

    public WormPlayerViewTests()
    {
        config = Add<GameConfig>();
        playerController = Add<PlayerController>();
        var view = new GameObject("worm");
        view.transform.parent = playerController.transform;
        worm = view.AddComponent<WormPlayerView>();
        worm.snakeTransform = view.transform;
        worm.snakeAnimator = view.AddComponent<Animator>();
        worm.BodyRenderer = view.AddComponent<SkinnedMeshRenderer>();
        worm.EyesRenderer = view.AddComponent<SkinnedMeshRenderer>();
        worm.handleMovementStartedEvent.AddListener(() => starts++);
        worm.handleMovementEndedEvent.AddListener(tile => endTile = tile);
        (start, oneRight, twoRight) = (Tile(2), Tile(3), Tile(4));
    }

    static Tile Tile(int x)
    {
        var tile = Add<Tile>();
        tile.X = x;
        tile.Y = 3;
        return tile;
    }

    void Move(Tile from, Tile to, float animTime)
    {
        playerController.onPlayerMovementStartedEvent.Invoke(from, to, EDirection.Right);
        Engine.Step(animTime);
    }

    [Fact]
    public void AMoveTurnsAndStretchesTheWormAndItsEndShrinksItBack()
    {
        Move(start, oneRight, config.expandAnimTime);
        // Moving right leaves the worm facing 270 degrees about Y.
        Assert.Equal(270f, worm.snakeTransform.eulerAngles.y, 3);
        // The blend weight falls as the distance grows: 75 for one tile, 30 for two, and back to
        // 100 after the end shrinks it.
        Assert.Equal(75f, worm.BodyRenderer.GetBlendShapeWeight(0));
        Assert.Equal(75f, worm.EyesRenderer.GetBlendShapeWeight(0));
        Assert.Equal(new[] { "Run" }, worm.snakeAnimator.triggers);
        Assert.Equal(1, starts);

        playerController.onPlayerMovementEndedEvent.Invoke(start, oneRight);
        Engine.Step(config.shrinkAnimTime);
        Assert.Equal(100f, worm.BodyRenderer.GetBlendShapeWeight(0));
        Assert.Equal("Hit", worm.snakeAnimator.triggers[1]);
        // The ended event passes on the destination tile.
        Assert.Same(oneRight, endTile);

        Move(start, twoRight, config.expandAnimTime);
        Assert.Equal(30f, worm.BodyRenderer.GetBlendShapeWeight(0));
    }

    [Fact]
    public void AMoveToTheSameTileAndAnEndWithNoStartDoNothing()
    {
        Move(start, start, config.expandAnimTime);
        playerController.onPlayerMovementEndedEvent.Invoke(start, start);

        // A same-tile move gives no trigger or start event. The end that follows has no started
        // move, so it is ignored too.
        Assert.Empty(worm.snakeAnimator.triggers);
        Assert.Equal(0, starts);
        Assert.Null(endTile);
    }

    [Fact]
    public void OnceDisabledItNoLongerHearsMoves()
    {
        worm.gameObject.SetActive(false);
        Move(start, oneRight, config.expandAnimTime);

        Assert.Empty(worm.snakeAnimator.triggers);
    }
}
