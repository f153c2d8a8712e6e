/*
 * Covers the in-game UI pieces, each wired on a fresh scene and given one short engine step before
 * any assert. The points display mirrors the manager's total and spawns a typed text under an
 * anchor. The skip button follows rewarded-ad events. The debug, haptic and perfect components are
 * checked for what a click or arrow event does.
 */
using System.Linq;
using TabTale.Plugins.PSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UGamePointsTests : SceneTest
{
    readonly WorldManager world;
    readonly GamePointsManager manager;
    readonly UGamePoints display;

    public UGamePointsTests()
    {
        world = World(0);
        manager = Add<GamePointsManager>();
        display = Add<UGamePoints>();
        display.targetText = Add<Text>();
        display.pointsSpawnAnchor = new GameObject("anchor").transform;
        // The prefabs start inactive and differ only by name, so a spawned copy's name shows which
        // type was chosen.
        display.simpleAnimatedTextPrefab = Prefab("step");
        display.comboAnimatedTextPrefab = Prefab("combo");
        display.feverAnimatedTextPrefab = Prefab("fever");
        Engine.Step(0.1f);
    }

    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// Lists each transform parented directly to the anchor; this is how the tests count spawned
    /// point texts.
    /// </summary>
    Transform[] Spawned() => Object.FindObjectsOfType<Transform>().Where(t => t.parent == display.pointsSpawnAnchor).ToArray();

    [Fact]
    public void PointsShowTheTotalAndSpawnATextOfTheirTypeForTenSeconds()
    {
        Assert.Equal("0", display.targetText.text);

        manager.AddPoints(5, GamePointsManager.EGamePointsType.Combo);
        Assert.Equal("5", display.targetText.text);
        Assert.Equal("combo", Assert.Single(Spawned()).name);

        // Points of type None still raise the total but spawn no new text, so the count stays at
        // one.
        manager.AddPoints(2, GamePointsManager.EGamePointsType.None);
        Assert.Equal("7", display.targetText.text);
        Assert.Single(Spawned());

        // The text lives ten seconds: at 9.9 seconds it is still there, and the next 0.1 removes
        // it.
        Engine.Step(9.9f);
        Assert.Single(Spawned());
        Engine.Step(0.1f);
        Assert.Empty(Spawned());
    }

    [Fact]
    public void AfterAFailureTheDisplayStaysAsItWas()
    {
        // Once the game is marked failed, added points neither change the shown total nor spawn a
        // text.
        world.IsGameFailure = true;
        manager.AddPoints(5, GamePointsManager.EGamePointsType.Fever);

        Assert.Equal("0", display.targetText.text);
        Assert.Empty(Spawned());
    }
}

public class UGameScreenTests : SceneTest
{
    readonly PlayerAccount account;
    readonly RewardedAdsService ads;
    readonly Button skipButton;

    public UGameScreenTests()
    {
        World(0);
        account = UnitySingleton<PlayerAccount>.GetInstance;
        var screen = Add<UGameScreen>();
        skipButton = screen.skipButton = Add<Button>();
        Engine.Step(0.1f);
        ads = PSDKMgr.Instance.GetRewardedAdsService();
    }

    bool Shown => skipButton.gameObject.activeSelf;

    [Fact]
    public void TheButtonFollowsTheAdAndComesBackWhenItIsClosedEarly()
    {
        Assert.False(Shown);

        // Two arrivals must produce just one rvImpression log while the button shows.
        ads.AdArrives();
        ads.AdArrives();
        Assert.True(Shown);
        Assert.Single(Debug.logs, log => log.Contains("rvImpression"));

        // A click hides the button; closing the ad early brings it back and leaves the level at 0.
        skipButton.onClick.Invoke();
        Assert.False(Shown);

        ads.CloseEarly();
        Assert.True(Shown);
        Assert.Equal(0, account.CurrentLevel.Value);
    }

    [Fact]
    public void AnAdWatchedToTheEndWinsTheLevel()
    {
        ads.AdArrives();
        skipButton.onClick.Invoke();
        // Watching to the end advances the level from 0 to 1.
        ads.WatchToEnd();

        Assert.Equal(1, account.CurrentLevel.Value);
    }

    [Fact]
    public void AfterTheLevelEndsANewAdDoesNotBringTheButtonBack()
    {
        // Once the world has won, an arriving ad keeps the button hidden.
        UnitySingleton<WorldManager>.GetInstance.WinGame();
        ads.AdArrives();

        Assert.False(Shown);
    }
}

public class UDebugNextLevelTests : SceneTest
{
    static UDebugNextLevel Build()
    {
        var nextLevel = Add<UDebugNextLevel>();
        nextLevel.button = nextLevel.gameObject.AddComponent<Button>();
        Engine.Step(0.1f);
        return nextLevel;
    }

    [Fact]
    public void InADebugBuildAClickWinsTheLevel()
    {
        var world = World(2);
        bool? won = null;
        world.OnLevelEndEvent.AddListener(result => won = result);

        Build().button.onClick.Invoke();

        Assert.True(won);
        // World(2) starts at level 2, and the win moves it to 3.
        Assert.Equal(3, world.CurrentLevel);
    }

    [Fact]
    public void OutsideADebugBuildItHides()
    {
        // The flag is switched off before Build, so the component sees it during its start-up step
        // and hides itself.
        Debug.isDebugBuild = false;

        Assert.False(Build().gameObject.activeSelf);
    }
}

public class UHapticOnClickTests : SceneTest
{
    [Fact]
    public void AClickGivesOneLightPulse()
    {
        var button = Add<Button>();
        button.gameObject.AddComponent<UHapticOnClick>();

        button.onClick.Invoke();

        // Exactly one log line per click, the light haptic.
        Assert.Single(Debug.logs, "Haptic light");
    }

    [Fact]
    public void WithoutAButtonAnErrorIsLogged()
    {
        Add<UHapticOnClick>();

        // Without a Button on the same object, the only log is this error.
        Assert.Equal("Error: Missing Button script on UHapticOnClick", Assert.Single(Debug.logs));
    }
}

public class UPerfectTests : SceneTest
{
    [Fact]
    public void TheBannerShowsFromThreeArrowsWithACountPastItsList()
    {
        var perfect = Add<UPerfect>();
        perfect._animator = perfect.gameObject.AddComponent<Animator>();
        perfect._animator.enabled = false;
        perfect.messageText = Add<Text>();
        perfect.comboPerformedSound = new AudioClip { name = "combo" };

        // Two arrows are below the threshold: no animator state is played and the text stays null.
        perfect.gameObject.SendMessage("OnArrowEvent", 2);
        Assert.Null(perfect._animator.playedState);
        Assert.Null(perfect.messageText.text);

        perfect.gameObject.SendMessage("OnArrowEvent", 3);
        // Three arrows enable the animator, play the Perfect state, show the first message and
        // play the combo clip once.
        Assert.True(perfect._animator.enabled);
        Assert.Equal("Perfect", perfect._animator.playedState);
        Assert.Equal("COOL!", perfect.messageText.text);
        Assert.Single(Debug.logs, "PlayOneShot combo");

        // Nine arrows run past the list of messages, and the text becomes x10 OMG! rather than a
        // plain message.
        perfect.gameObject.SendMessage("OnArrowEvent", 9);
        Assert.Equal("x10 OMG!", perfect.messageText.text);
    }
}
