/*
 * Debug-only button that wins the current level through WorldManager.WinGame. In non-debug builds
 * the object deactivates itself at Start and the click is never wired.
 */
using UnityEngine;
using UnityEngine.UI;

public class UDebugNextLevel : MonoBehaviour
{
    public Button button;

    // Start is called before the first frame update
    void Start()
    {
        if (Debug.isDebugBuild)
        {
            button.onClick.AddListener(OnButtonClick);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OnButtonClick()
    {
        WorldManager worldManager = UnitySingleton<WorldManager>.GetInstance;
        worldManager.WinGame();
    }
}
