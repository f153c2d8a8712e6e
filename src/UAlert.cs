using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a message in an animated popup.
/// </summary>
public class UAlert : MonoBehaviour
{
    public UAnimatedPopup popup;
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DisplayNoInternetConnection()
    {
        Display("No Internet Connection!");
    }

    /// <summary>
    /// The text is set before the popup opens, so it never shows the old message.
    /// </summary>
    public void Display(string message)
    {
        text.text = message;
        popup.Display(true);
    }
}
