/// <summary>
/// The level in play: its number, its colours and its end.
/// </summary>
public class WorldManager : UnitySingleton<WorldManager>
{
    public FireEvent scoreChangedEvent = new FireEvent();
    public TemplateEvent<bool> OnLevelEndEvent = new TemplateEvent<bool>();

    public bool IsGameFailure { get; set; }

    /// <summary>
    /// Created on demand when no live PlayerAccount exists, so CurrentLevel always finds an
    /// account.
    /// </summary>
    PlayerAccount Account => UnitySingleton<PlayerAccount>.GetOrCreateInstance;

    public int CurrentLevel => Account.CurrentLevel.Value;

    public bool IsTutorialLevel => CurrentLevel == 0;

    /// <summary>
    /// Built anew on each read; at level 0 it holds NumHuman 1 and GetColorScheme(0), and it needs
    /// DataManager with a theme.
    /// </summary>
    public LevelInfo LevelInfo => new LevelInfo
    {
        NumHuman = CurrentLevel + 1,
        TargetColorScheme = UnitySingleton<DataManager>.GetInstance.CurrentTheme.ColorSchemeManager.GetColorScheme(CurrentLevel)
    };

    public void WinGame()
    {
        // The level advances before OnLevelEndEvent(true) fires, so listeners already see the next
        // level number.
        Account.CurrentLevel.Value = CurrentLevel + 1;
        OnLevelEndEvent.Invoke(true);
    }
}
