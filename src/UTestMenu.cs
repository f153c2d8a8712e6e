/*
 * Test menu that edits saved progress and game config before loading a scene. At Start it fills
 * the fields from PlayerAccount and GameConfig, showing the stored zero-based level as one-based.
 * The start button writes the fields back and loads the game scene. Reset clears the account and
 * refreshes the fields, and two buttons open vibration test scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class UTestMenu : MonoBehaviour
{
    public Button startGameButton;
    public Button buttonResetAll;
    public Button testVibroButton;
    public Button testTapticNew;
    public InputField targetLevelInputField;

    public InputField paintTileHapticPowerInputField;
    public InputField collisionHapticPowerInputField;
    public Toggle paintTileAnimation;

    public string gameSceneName = "_GameScene";
    public string vibroTestSceneName = "_VibroTestScene";
    public string tapticNewTestSceneName = "Sample UI";

    PlayerAccount _playerAccount;
    GameConfig _gameConfig;

    // Start is called before the first frame update
    void Start()
    {
        _playerAccount = UnitySingleton<PlayerAccount>.GetOrCreateInstance;
        _gameConfig = UnitySingleton<GameConfig>.GetInstance;

        buttonResetAll.onClick.AddListener(ResetProgress);
        startGameButton.onClick.AddListener(OnStartButtonClick);
        testVibroButton.onClick.AddListener(TestVibro);
        testTapticNew.onClick.AddListener(TestTapticNew);

        UpdateUI();
    }

    void TestTapticNew()
    {
        SceneManager.LoadScene(tapticNewTestSceneName);
    }

    void UpdateUI()
    {
        // Shows the stored zero-based level one-based, the inverse of the subtraction in
        // OnStartButtonClick.
        int targetLevel = _playerAccount.CurrentLevel.Value + 1;
        targetLevelInputField.text = targetLevel.ToString();

        paintTileAnimation.isOn = _gameConfig.PaintTileAnimationEnabled;
        paintTileHapticPowerInputField.text = _gameConfig.PaintTileHapticPower.ToString();
        collisionHapticPowerInputField.text = _gameConfig.CollisionHapticPower.ToString();
    }

    void ResetProgress()
    {
        _playerAccount.Reset();
        // Refreshing after Reset shows the values the account was reset to.
        UpdateUI();
    }

    /// <summary>
    /// The game scene is loaded only after all the values below are read and stored.
    /// </summary>
    void OnStartButtonClick()
    {
        // Converts the one-based entry back: typing 5 stores 4. int.Parse throws on empty or
        // non-numeric text, and the menu stays open.
        int targetLevel = int.Parse(targetLevelInputField.text) - 1;
        _playerAccount.CurrentLevel.Value = targetLevel;
        _gameConfig.PaintTileAnimationEnabled = paintTileAnimation.isOn;
        // These parses can throw too, and when they do, the level and the animation flag written
        // just above are already stored.
        _gameConfig.PaintTileHapticPower = int.Parse(paintTileHapticPowerInputField.text);
        _gameConfig.CollisionHapticPower = int.Parse(collisionHapticPowerInputField.text);
        SceneManager.LoadScene(gameSceneName);
    }

    void TestVibro()
    {
        SceneManager.LoadScene(vibroTestSceneName);
    }
}
