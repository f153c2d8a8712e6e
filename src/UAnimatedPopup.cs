/*
 * Start hides root through the overridable OnStart, while Display shows or hides root, records
 * IsDisplaying and, on every hide, calls the OnClosePopup hook for subclasses.
 */
using UnityEngine;

/// <summary>
/// A popup under root, hidden at start.
/// </summary>
public class UAnimatedPopup : MonoBehaviour
{
    public GameObject root;

    public bool IsDisplaying { get; protected set; }

    void Start()
    {
        OnStart();
    }

    protected virtual void OnStart()
    {
        root.SetActive(false);
    }

    public virtual void Display(bool isOn)
    {
        root.SetActive(isOn);
        IsDisplaying = isOn;
        if (!isOn)
        {
            OnClosePopup();
        }
    }

    protected virtual void OnClosePopup()
    {
    }
}
