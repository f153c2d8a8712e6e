/*
 * Popup for choosing a theme. It listens to each theme button, keeps the pending choice in
 * SelectedTheme, and highlights the matching button. Picking a theme other than DataManager's
 * current one loads it at once; picking the current one closes the popup. Closing while a
 * different theme is pending loads that theme and skips the hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class UThemesScreen : UAnimatedPopup
{
    public USelectThemeButton[] selectThemeButtons;
    private ThemeData SelectedTheme { get; set; }

    // Start is called before the first frame update
    protected override void OnStart()
    {
        base.OnStart();

        foreach (USelectThemeButton button in selectThemeButtons)
        {
            button.onThemeSelectedEvent.AddListener(OnThemeSelected);
        }

        // Starts from the active theme so the highlight matches what is loaded.
        SelectedTheme = UnitySingleton<DataManager>.GetInstance.CurrentTheme;
        UpdateUI();
    }

    void OnThemeSelected(ThemeData newTheme)
    {
        SelectedTheme = newTheme;
        UpdateUI();
        
        bool needsToReloadTheme = SelectedTheme != UnitySingleton<DataManager>.GetInstance.CurrentTheme;
        if (needsToReloadTheme)
        {
            UnitySingleton<DataManager>.GetInstance.LoadTheme(SelectedTheme);
        }
        else
        {
            Display(false);
        }
    }

    void UpdateUI()
    {
        foreach (USelectThemeButton button in selectThemeButtons)
        {
            // Every button whose targetTheme equals SelectedTheme is highlighted, and the rest are
            // cleared.
            button.UpdateState(button.targetTheme == SelectedTheme);
        }
    }

    protected override void OnClosePopup()
    {
        base.OnClosePopup();
    }

    public override void Display(bool isOn)
    {
        // On a close with a pending change, the theme is loaded and base.Display is not called.
        if (!isOn && SelectedTheme != UnitySingleton<DataManager>.GetInstance.CurrentTheme)
        {
            UnitySingleton<DataManager>.GetInstance.LoadTheme(SelectedTheme);
        }
        else
        {
            base.Display(isOn);
            IsDisplaying = isOn;
        }
    }
}
