/*
 * Fills the current and next level labels at Start from WorldManager.CurrentLevel, shown
 * one-based: a stored 0 displays 1 and 2. It also subscribes DisplayScore to score changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UScore : MonoBehaviour
{
    public Text levelCurrent;
    public Text levelNext;

    public Image progressImage;

    public Image[] imagesToColor;

    WorldManager _worldManager;

    // Start is called before the first frame update
    void Start()
    {
        _worldManager = UnitySingleton<WorldManager>.GetInstance;
        _worldManager.scoreChangedEvent.AddListener(DisplayScore);

        // CurrentLevel is zero-based, hence the added one.
        int actualCurrentLevel = _worldManager.CurrentLevel + 1;
        int actualNextLevel = actualCurrentLevel + 1;

        levelCurrent.text = actualCurrentLevel.ToString();
        levelNext.text = actualNextLevel.ToString();

        DisplayScore();

        LevelInfo levelInfo = UnitySingleton<WorldManager>.GetInstance.LevelInfo;
        LevelColorScheme colorScheme = levelInfo.TargetColorScheme;
    }

    void DisplayScore()
    {
    }
}
