/*
 * Tests popup behaviour. The alert opens its animated popup with a given text. The back-button
 * handler first closes an open rewarded ad, then closes open popups one per Escape press, then
 * requests quit. The themes screen either reloads the game scene with a new theme or closes when
 * the current theme is picked.
 */
using TabTale.Plugins.PSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UAlertTests : SceneTest
{
    [Fact]
    public void DisplayOpensThePopupWithTheText()
    {
        var alert = Add<UAlert>();
        alert.popup = Add<UAnimatedPopup>();
        alert.popup.root = new GameObject("root");
        alert.text = Add<Text>();
        Engine.Step(0.1f);
        // After start-up, the popup's root stays inactive until Display opens it.
        Assert.False(alert.popup.root.activeSelf);

        alert.Display("Saved");
        Assert.True(alert.popup.IsDisplaying);
        Assert.True(alert.popup.root.activeSelf);
        Assert.Equal("Saved", alert.text.text);

        // The no-connection helper reuses the same text field with a fixed message.
        alert.DisplayNoInternetConnection();
        Assert.Equal("No Internet Connection!", alert.text.text);
    }
}

public class UBackButtonHandlerTests : SceneTest
{
    readonly UAnimatedPopup[] popups = new UAnimatedPopup[2];

    public UBackButtonHandlerTests()
    {
        Add<PsdkHandler>();
        for (int i = 0; i < popups.Length; i++)
        {
            popups[i] = Add<UAnimatedPopup>();
            popups[i].root = new GameObject("root");
        }
        Add<UBackButtonHandler>().animatedPopups = popups;
        Engine.Step(0.1f);
        // Both popups are opened before each test, so the handler has two to close.
        popups[0].Display(true);
        popups[1].Display(true);
    }

    static void PressEscape()
    {
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(0.1f);
    }

    [Fact]
    public void AnOpenAdClosesFirstAndThePopupsStay()
    {
        var ads = PSDKMgr.Instance.GetRewardedAdsService();
        ads.AdArrives();
        ads.ShowAd();
        bool? watched = null;
        // Catches the result the ad reports on close; Escape must close it with false.
        PsdkSingleton<PsdkEventSystem>.Instance.onRewardedAdDidClosedWithResultEvent += result => watched = result;

        PressEscape();

        Assert.False(watched);
        // While an ad was open, the press goes to the ad: both popups stay open and no quit is
        // requested.
        Assert.True(popups[0].IsDisplaying && popups[1].IsDisplaying);
        Assert.False(Engine.QuitRequested);
    }

    [Fact]
    public void EachPressClosesTheFirstOpenPopupThenTheAppQuits()
    {
        // Popups close in array order, the first open one first.
        PressEscape();
        Assert.False(popups[0].IsDisplaying);
        Assert.True(popups[1].IsDisplaying);

        PressEscape();
        Assert.False(popups[1].IsDisplaying);
        Assert.False(Engine.QuitRequested);

        // With none left open, the third press requests quit.
        PressEscape();
        Assert.True(Engine.QuitRequested);
    }
}

public class UThemesScreenTests : SceneTest
{
    readonly DataManager data;
    readonly UThemesScreen screen;
    readonly USelectThemeButton discoButton, wormButton;

    public UThemesScreenTests()
    {
        data = Add<DataManager>();
        data.CurrentTheme = ScriptableObject.CreateInstance<ThemeData>();
        screen = Add<UThemesScreen>();
        screen.root = new GameObject("root");
        // The disco button targets the theme that is already current; the worm button targets a
        // new one.
        screen.selectThemeButtons = new[] { discoButton = Button(data.CurrentTheme), wormButton = Button(ScriptableObject.CreateInstance<ThemeData>()) };
        Engine.Step(0.1f);
        screen.Display(true);
    }

    static USelectThemeButton Button(ThemeData theme)
    {
        var button = Add<USelectThemeButton>();
        button.gameObject.AddComponent<Button>();
        button.targetTheme = theme;
        button.selectedImage = Add<Image>();
        return button;
    }

    [Fact]
    public void PickingAnotherThemeHighlightsItAndReloadsTheGameWithIt()
    {
        wormButton.GetComponent<Button>().onClick.Invoke();

        Assert.True(wormButton.selectedImage.gameObject.activeSelf);
        Assert.False(discoButton.selectedImage.gameObject.activeSelf);
        Assert.Same(wormButton.targetTheme, data.CurrentTheme);
        // The different theme is stored as current, and the game scene is loaded to apply it.
        Assert.Equal("_GameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PickingTheCurrentThemeClosesThePopup()
    {
        discoButton.GetComponent<Button>().onClick.Invoke();

        Assert.False(screen.IsDisplaying);
        Assert.False(screen.root.activeSelf);
        // No scene was loaded, so the active scene still has no name.
        Assert.Null(SceneManager.GetActiveScene().name);
    }
}
