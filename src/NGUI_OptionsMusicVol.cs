/*
 * Binds a slider to the music volume. Start shows the stored profile value, and each change writes
 * the new value back to the profile and to GameParameter.fMusicVolume.
 */
using UnityEngine;

public class NGUI_OptionsMusicVol : MonoBehaviour
{
    UISlider _Volumeslider;
    // Use this for initialization
    void Start ()
    {
        _Volumeslider = gameObject.GetComponent<UISlider>();
        _Volumeslider.value = (float)ProFile.str_ProFileData.OPTONS_dMusicVol;
    }
	

    public void OnValueChange()
    {
        ProFile.str_ProFileData.OPTONS_dMusicVol = _Volumeslider.value;
        GameParameter.instace.fMusicVolume = _Volumeslider.value;
    }
}
