/*
 * Adds a light haptic pulse to the Button on the same object. If no Button is present, Awake logs
 * an error and wires nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UHapticOnClick : MonoBehaviour
{
    protected Button _button;

    protected virtual void Awake()
    {
        _button = GetComponent<Button>();
        if (!_button)
        {
            Debug.LogError("Missing Button script on " + name);
            return;
        }
        _button.onClick.AddListener(OnClickAction);
    }

    void OnClickAction()
    {
        HapticFeedbackHelper.DoLight();
    }
}
