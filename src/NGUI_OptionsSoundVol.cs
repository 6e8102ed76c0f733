/*
 * Binds a slider to the effects volume and restores it from the profile in Start.
 */
using UnityEngine;

public class NGUI_OptionsSoundVol : MonoBehaviour
{
    UISlider _Volumeslider;
    // Use this for initialization
    void Start ()
    {
        _Volumeslider = gameObject.GetComponent<UISlider>();
        _Volumeslider.value = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
    }
	

    public void OnValueChange()
    {
        ProFile.str_ProFileData.OPTONS_dSoundVol = _Volumeslider.value;
        // Each change also sets NGUITools.soundVolume, so interface sounds follow the slider at
        // once, and copies the value to GameParameter.fSoundVolume.
        NGUITools.soundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
        GameParameter.instace.fSoundVolume = _Volumeslider.value;


    }
}
