/*
 * One theme choice button: a click raises onThemeSelectedEvent with targetTheme, and the owning
 * screen calls UpdateState to toggle the selection highlight. If the object has no Button
 * component, the click is not wired.
 */
using UnityEngine;
using UnityEngine.UI;

public class USelectThemeButton : MonoBehaviour
{
    public ThemeData targetTheme;

    public Image mainImage;
    public Image selectedImage;

    Button _button;

    public TemplateEvent<ThemeData> onThemeSelectedEvent = new TemplateEvent<ThemeData>();

    // Start is called before the first frame update
    void Start()
    {
        _button = GetComponent<Button>();
        if (_button)
        {
            _button.onClick.AddListener(OnButtonClick);
        }
    }

    void OnButtonClick()
    {
        onThemeSelectedEvent.Invoke(targetTheme);
    }

    public void UpdateState(bool isSelected)
    {
        selectedImage.gameObject.SetActive(isSelected);
    }
}
