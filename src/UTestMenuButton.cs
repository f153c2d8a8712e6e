/*
 * Debug-only button that opens the test menu scene. When DebugHelper.isDebugBuild is false, the
 * object deactivates itself at Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UTestMenuButton : MonoBehaviour
{
    public Button button;
    public string testMenuSceneName = "_TestMenuScene";

    // Start is called before the first frame update
    void Start()
    {
        if (DebugHelper.isDebugBuild)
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
        SceneManager.LoadScene(testMenuSceneName);
    }
}
