/*
 * Tests the debug test menu. On start, it fills its fields from the account's level and the game
 * config. The start button parses them back, stores them and loads the game scene. Other buttons
 * load test scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UTestMenuTests : SceneTest
{
    readonly PlayerAccount account;
    readonly GameConfig config;
    readonly UTestMenu menu;

    public UTestMenuTests()
    {
        account = Add<PlayerAccount>();
        account.CurrentLevel.Value = 2;
        config = Add<GameConfig>();
        menu = Add<UTestMenu>();
        menu.startGameButton = Add<Button>();
        menu.buttonResetAll = Add<Button>();
        menu.testVibroButton = Add<Button>();
        menu.testTapticNew = Add<Button>();
        menu.targetLevelInputField = Add<InputField>();
        menu.paintTileHapticPowerInputField = Add<InputField>();
        menu.collisionHapticPowerInputField = Add<InputField>();
        menu.paintTileAnimation = Add<Toggle>();
        Engine.Step(0.1f);
    }

    [Fact]
    public void ItShowsTheNextLevelAndTheConfigAndResetShowsLevelOne()
    {
        // The stored level is zero-based, so a stored 2 shows as 3.
        Assert.Equal("3", menu.targetLevelInputField.text);
        Assert.Equal(config.PaintTileHapticPower.ToString(), menu.paintTileHapticPowerInputField.text);
        Assert.Equal(config.CollisionHapticPower.ToString(), menu.collisionHapticPowerInputField.text);
        Assert.Equal(config.PaintTileAnimationEnabled, menu.paintTileAnimation.isOn);

        menu.buttonResetAll.onClick.Invoke();
        // Reset shows level 1, the first level in the field's one-based terms.
        Assert.Equal("1", menu.targetLevelInputField.text);
    }

    [Fact]
    public void StartStoresTheLevelAndConfigAndLoadsTheGame()
    {
        menu.collisionHapticPowerInputField.text = "";
        // An empty number field makes the click throw FormatException, and no scene is loaded.
        Assert.Throws<System.FormatException>(() => menu.startGameButton.onClick.Invoke());
        Assert.Null(SceneManager.GetActiveScene().name);

        menu.targetLevelInputField.text = "5";
        menu.paintTileHapticPowerInputField.text = "7";
        menu.collisionHapticPowerInputField.text = "8";
        // The toggle being off must reach the config's animation flag.
        menu.paintTileAnimation.isOn = false;

        menu.startGameButton.onClick.Invoke();

        // A field value of 5 is stored as level 4, turning the one-based entry back into the
        // zero-based value.
        Assert.Equal(4, account.CurrentLevel.Value);
        Assert.Equal(7, config.PaintTileHapticPower);
        Assert.Equal(8, config.CollisionHapticPower);
        Assert.False(config.PaintTileAnimationEnabled);
        Assert.Equal("_GameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheTestButtonsLoadTheirScenes()
    {
        menu.testVibroButton.onClick.Invoke();
        Assert.Equal("_VibroTestScene", SceneManager.GetActiveScene().name);

        menu.testTapticNew.onClick.Invoke();
        Assert.Equal("Sample UI", SceneManager.GetActiveScene().name);
    }
}
