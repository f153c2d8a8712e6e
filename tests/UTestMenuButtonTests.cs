/*
 * Checks the test-menu button. In a debug build, a click loads the scene named in its own field.
 * Otherwise it deactivates its object at start-up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UTestMenuButtonTests : SceneTest
{
    static UTestMenuButton Build()
    {
        var menuButton = Add<UTestMenuButton>();
        menuButton.button = menuButton.gameObject.AddComponent<Button>();
        // The loaded scene must match this field.
        menuButton.testMenuSceneName = "_OtherTestMenu";
        Engine.Step(0.1f);
        return menuButton;
    }

    [Fact]
    public void InADebugBuildAClickOpensTheButtonsTestMenuScene()
    {
        Build().button.onClick.Invoke();

        Assert.Equal("_OtherTestMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OutsideADebugBuildItHides()
    {
        Debug.isDebugBuild = false;

        Assert.False(Build().gameObject.activeSelf);
    }
}
