/*
 * Shows "Level N" once at Start, where N is NumHuman from WorldManager's level info. The text is
 * not refreshed afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class UCurrentLevel : MonoBehaviour
{
    public Text scoreText;

    WorldManager _worldManager;

    // Start is called before the first frame update
    void Start()
    {
        _worldManager = UnitySingleton<WorldManager>.GetInstance;
        DisplayLevel();
    }

    void DisplayLevel()
    {
        string levelString = "Level " + _worldManager.LevelInfo.NumHuman;
        scoreText.text = levelString;
    }
}
