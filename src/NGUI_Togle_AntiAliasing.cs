/*
 * Shows whether anti-aliasing is active and switches it between 4 samples and off. The choice is
 * stored in the profile data and applied to QualitySettings.
 */
using UnityEngine;

public class NGUI_Togle_AntiAliasing : MonoBehaviour
{
    UIToggle _AntiAliasing;
    // Use this for initialization
    void Start()
    {
        _AntiAliasing = gameObject.GetComponent<UIToggle>();
        // Any sample count above 0 counts as on, so after an earlier count of 2 or 8 the box shows
        // checked, and switching it on again sets 4.
        if (QualitySettings.antiAliasing > 0)
        {
            _AntiAliasing.Start();
            _AntiAliasing.Set(true, true);
        }
        else
        {
            _AntiAliasing.Start();
            _AntiAliasing.Set(false, true);
        }
    }

    public void OnValueChange()
    {
        if (_AntiAliasing.value)
        {
            ProFile.str_ProFileData.OPTONS_iAntiAliasing = 4;
            QualitySettings.antiAliasing = ProFile.str_ProFileData.OPTONS_iAntiAliasing;
        }
        else
        {
            ProFile.str_ProFileData.OPTONS_iAntiAliasing = 0;
            QualitySettings.antiAliasing = ProFile.str_ProFileData.OPTONS_iAntiAliasing;
        }



  
    }
}
