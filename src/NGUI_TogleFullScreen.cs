/*
 * Mirrors Screen.fullScreen in a toggle on Start. On each change it reapplies the current width
 * and height, with the toggle's value as the full-screen flag.
 */
using UnityEngine;

public class NGUI_TogleFullScreen : MonoBehaviour
{
    UIToggle _TogleFullScreen;


    // Use this for initialization
    void Start ()
    {
        _TogleFullScreen = gameObject.GetComponent<UIToggle>();
        if (Screen.fullScreen)
        {
            _TogleFullScreen.Start();
            _TogleFullScreen.Set(true, true);
        }
        else
        {
            _TogleFullScreen.Start();
            _TogleFullScreen.Set(false, true);
        }

    }

    public void OnValueChange()
    {
        if (_TogleFullScreen.value)
        {
            // Width and height are kept, so only the window mode follows the toggle.
            Screen.SetResolution(Screen.width, Screen.height, _TogleFullScreen.value);
        }
        else
        {
            Screen.SetResolution(Screen.width, Screen.height, _TogleFullScreen.value);
        }
    }
}
