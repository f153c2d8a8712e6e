/*
 * Checks how the world picks a level's colour scheme. Level 1 takes the second fixed scheme. A
 * later level takes one scheme from the loop list, and that scheme stays the same on every read.
 */
using Xunit;

public class ColorSchemeTests : SceneTest
{
    [Fact]
    public void LevelsTakeTheFixedSchemesThenASteadyOneFromTheLoop()
    {
        var first = new[] { Scheme(Red, Green, Blue), Scheme(Green, Blue, Red) };
        var loop = new[] { Scheme(Blue, Red, Green), Scheme(White, Red, Blue), Scheme(Red, White, Green) };
        var world = World(1, first, loop);

        Assert.Same(first[1], world.LevelInfo.TargetColorScheme);

        UnitySingleton<PlayerAccount>.GetInstance.CurrentLevel.Value = 7;
        var scheme = world.LevelInfo.TargetColorScheme;
        Assert.Contains(scheme, loop);
        for (int i = 0; i < 10; i++) Assert.Same(scheme, world.LevelInfo.TargetColorScheme);
    }
}
