/*
 * Tests the ball views that react to player moves. Position changes between steps stretch the
 * scale target along the move's axis, and the other axis stays at 1. The disco ball also rolls its
 * rotation target, resets it when a move starts and lets it die down afterwards. The level end
 * turns its animator back on.
 */
using UnityEngine;
using Xunit;

public class DiscoBallViewTests : SceneTest
{
    readonly WorldManager world;
    readonly PlayerController playerController;
    readonly DiscoBallView ball;
    readonly Tile tile;

    public DiscoBallViewTests()
    {
        world = World(0);
        tile = Add<Tile>();
        playerController = Add<PlayerController>();
        ball = playerController.gameObject.AddComponent<DiscoBallView>();
        ball.playerController = playerController;
        ball.animator = ball.gameObject.AddComponent<Animator>();
        ball.scaleTarget = new GameObject("scale").transform;
        ball.rotationTarget = new GameObject("rotation").transform;
        ball.VelocityStretch = 0.05f;
        Engine.Step(0.1f);
    }

    /// <summary>
    /// Moves the transform by step three times, with a 0.1 second engine step after each, giving
    /// the views a run of frames with movement.
    /// </summary>
    internal static void Slide(Transform moved, Vector3 step)
    {
        for (int i = 0; i < 3; i++)
        {
            moved.position = moved.position + step;
            Engine.Step(0.1f);
        }
    }

    [Fact]
    public void TheBallStretchesAlongItsMove()
    {
        Slide(ball.transform, new Vector3(0.4f, 0, 0));
        Assert.True(ball.scaleTarget.localScale.x > 1f);
        Assert.Equal(1f, ball.scaleTarget.localScale.y);

        Slide(ball.transform, new Vector3(0, 0, 0.4f));
        // A move along world Z shows on the scale's y, while x returns to exactly 1.
        Assert.True(ball.scaleTarget.localScale.y > 1f);
        Assert.Equal(1f, ball.scaleTarget.localScale.x);
    }

    [Fact]
    public void AMoveResetsTheRollWhichGoesOnAfterTheMoveAndDiesDown()
    {
        ball.rotationTarget.eulerAngles = new Vector3(10, 20, 30);
        Engine.Step(0.1f);
        // With no move, one step takes the 10 degree x angle to between 1 and 9, so the rotation
        // eases toward zero.
        Assert.InRange(ball.rotationTarget.eulerAngles.x, 1f, 9f);
        playerController.onPlayerMovementStartedEvent.Invoke(tile, tile, EDirection.Right);
        // A move start snaps the rotation to zero at once.
        Assert.Equal(Vector3.zero, ball.rotationTarget.eulerAngles);

        playerController.onPlayerMovementEndedEvent.Invoke(tile, tile);
        Engine.Step(0.1f);
        float roll = ball.rotationTarget.eulerAngles.z;
        // The roll resumes after the move ends, and after 2 more seconds of steps it falls below
        // 0.001 degrees.
        Assert.True(roll > 0.1f);

        for (int i = 0; i < 20; i++) Engine.Step(0.1f);
        Assert.True(ball.rotationTarget.eulerAngles.z < 0.001f);
    }

    [Fact]
    public void TheLevelEndTurnsTheAnimatorBackOn()
    {
        ball.animator.enabled = false;
        world.OnLevelEndEvent.Invoke(false);
        Assert.True(ball.animator.enabled);
    }
}

public class SquashAndStretchTransformTests : SceneTest
{
    [Fact]
    public void ItStretchesAlongTheMoveAndLeavesTheRotationAlone()
    {
        World(0);
        var tile = Add<Tile>();
        var playerController = Add<PlayerController>();
        var squash = playerController.gameObject.AddComponent<SquashAndStretchTransform>();
        squash.playerController = playerController;
        // The scale target is the object itself, so the test can check that stretching leaves its
        // rotation unchanged.
        squash.scaleTarget = squash.transform;
        squash.VelocityStretch = 0.05f;
        var rotation = Quaternion.Euler(10, 20, 30);
        squash.transform.rotation = rotation;
        Engine.Step(0.1f);

        playerController.onPlayerMovementStartedEvent.Invoke(tile, tile, EDirection.Right);
        DiscoBallViewTests.Slide(squash.transform, new Vector3(0.4f, 0, 0));
        Assert.True(squash.scaleTarget.localScale.x > 1f);
        Assert.Equal(1f, squash.scaleTarget.localScale.y);

        playerController.onPlayerMovementEndedEvent.Invoke(tile, tile);
        Engine.Step(0.1f);
        Assert.Equal(rotation, squash.transform.rotation);
    }
}
