/*
 * Checks that level texts show the stored zero-based level plus one. At stored level 3, the label
 * reads Level 4 and the next-level text reads 5.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTextTests : SceneTest
{
    [Fact]
    public void ShowsTheOneBasedLevelAndTheNext()
    {
        World(3);
        var currentLevel = Add<UCurrentLevel>();
        currentLevel.scoreText = Add<Text>();
        var score = Add<UScore>();
        score.levelCurrent = Add<Text>();
        score.levelNext = Add<Text>();

        Engine.Step(0.1f);

        Assert.Equal("Level 4", currentLevel.scoreText.text);
        Assert.Equal("4", score.levelCurrent.text);
        Assert.Equal("5", score.levelNext.text);
    }
}
