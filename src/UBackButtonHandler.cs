/*
 * Handles the back key (Escape) each frame in priority order. The PSDK handler gets the press
 * first, then the first displayed popup in animatedPopups is closed. Only when neither applies
 * does the app quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UBackButtonHandler : MonoBehaviour
{
    public UAnimatedPopup[] animatedPopups;
    PsdkHandler _psdkHandler;

    // Start is called before the first frame update
    void Start()
    {
        _psdkHandler = UnitySingleton<PsdkHandler>.GetInstance;
    }
    
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            HandleButtonClick();
        }
    }

    void HandleButtonClick()
    {
        // handle popups
        bool wasPsdkDisplayed = _psdkHandler.OnBackPressed();
        
        if (wasPsdkDisplayed)
        {
            return;
        }
        
        foreach (UAnimatedPopup popup in animatedPopups)
        {
            if (popup.IsDisplaying)
            {
                popup.Display(false);
                // Only one popup closes per press, even if several are displaying.
                return;
            }
        }

        Debug.Log("Quit App");
        Application.Quit();
    }
}
