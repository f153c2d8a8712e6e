/*
 * Shows a praise message with the "Perfect" animation and an optional sound when OnArrowEvent
 * reports a count of three or more. Lower counts return before anything changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UPerfect : MonoBehaviour
{
    public Animator _animator;
    public Text messageText;
    public AudioClip comboPerformedSound;

    public string[] Messages = new string[]
    {
        "COOL!",
        "GREAT!",
        "WOW!",
        "NICE!",
        "AMAZING!",
        "FANTASTIC!"
    };

    public string OutOfRangeMessage = "OMG!";

    // Start is called before the first frame update
    void Start()
    {
    }
    
    void OnArrowEvent(int arrowNum)
    {
        OnPerfect(arrowNum);
    }

    void OnPerfect(int arrowCount)
    {
        int arrowsMinRequired = 3;
        if (arrowCount < arrowsMinRequired)
        {
            return;
        }

        _animator.enabled = true;
        
        _animator.Play("Perfect");

        string message;
        // Counts from 3 map to Messages in order: 3 gives "COOL!" and 8 gives "FANTASTIC!". At 9
        // or more the index is clamped to Messages.Length, which selects the out-of-range branch.
        int messageIndex = Mathf.Min(arrowCount - arrowsMinRequired, Messages.Length);
        
        if (messageIndex >= Messages.Length)
        {
            messageIndex = Messages.Length - 1;
            // The count is shown plus one, so 9 arrows read "x10 OMG!".
            message = "x" + (arrowCount + 1) + " " + OutOfRangeMessage;
        }
        else
        {
            message = Messages[messageIndex];
        }
        
        messageText.text = message;

        // The clip is optional; when it is unassigned the message still shows, silently.
        if (comboPerformedSound)
        {
            AudioPlayerHelper.Play(comboPerformedSound);
        }
    }
}
