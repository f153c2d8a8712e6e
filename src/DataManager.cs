using UnityEngine.SceneManagement;

public class DataManager : UnitySingleton<DataManager>
{
    public ThemeData CurrentTheme;
    public string gameSceneName = "_GameScene";

    /// <summary>
    /// Makes the theme current and reloads the game scene with it.
    /// </summary>
    public void LoadTheme(ThemeData theme)
    {
        CurrentTheme = theme;
        SceneManager.LoadScene(gameSceneName);
    }
}
