/*
 * Binds a slider to the look sensitivity, which the profile stores on a 0 to 36 scale.
 */
using UnityEngine;

public class NGUI_OptionsSensitivity : MonoBehaviour
{
    UISlider _Slider;
    // Use this for initialization
    void Start()
    {
        _Slider = gameObject.GetComponent<UISlider>();
        // Dividing by 36 maps the stored value onto the slider, so a stored 18 shows as 0.5.
        _Slider.value = (float)ProFile.str_ProFileData.OPTONS_Sensitivity / 36;
    }

    public void OnValueChange()
    {
        ProFile.str_ProFileData.OPTONS_Sensitivity = _Slider.value * 36;
    }
}
