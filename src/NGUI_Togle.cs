/*
 * A toggle whose effect depends on en_ToggleType. Only SHOW_HELP is tied to data: it maps the
 * check box to the player's iShowHelp flag and GameParameter.isHelpful, and it saves the player on
 * every change. DEFAULT is always shown unchecked. Start and OnEnable both re-read the stored
 * state, so the box is correct each time its panel reappears.
 */
using UnityEngine;

public class NGUI_Togle : MonoBehaviour
{
    UIToggle _Togle;
    bool b_ToggleState;
    public enumToggleType en_ToggleType;

    // Use this for initialization
    void Start ()
    {
        _Togle = gameObject.GetComponent<UIToggle>();
        SetToggle();
    }
    void OnEnable()
    {
        // The first OnEnable runs before Start, when the UIToggle is not yet fetched, so the null
        // check defers that first sync to Start.
        if (_Togle != null)
        {
            SetToggle();
        }
    }

    public void OnValueChange()
    {
        if (_Togle.value)
        {
            b_ToggleState = true;
        }
        else
        {
            b_ToggleState = false;
        }

        switch (en_ToggleType)
        {
            case enumToggleType.DEFAULT:
                break;

            case enumToggleType.TIME_BAR:
                break;

            case enumToggleType.SHOW_HELP:
                if (b_ToggleState)
                {
                    // Only 1 and 0 are written, which matches the == 1 tests in SetToggle and the
                    // nonzero test in GameParameter.SetLevelParametr.
                    ProFile.str_PlayerData.iShowHelp = 1;
                    GameParameter.instace.isHelpful = true;
                }
                else
                {
                    ProFile.str_PlayerData.iShowHelp = 0;
                    GameParameter.instace.isHelpful = false;
                }
                ProFile.SaveCurentPlayer();
                break;
        }
    }
    
    void SetToggle()
    {
        switch (en_ToggleType)
        {
            case enumToggleType.DEFAULT:
                b_ToggleState = false;
                break;

            case enumToggleType.TIME_BAR:
                // For TIME_BAR, b_ToggleState keeps its last value, which is false on first use
                // because bool fields start as false.
                break;

            case enumToggleType.SHOW_HELP:
                if (ProFile.str_PlayerData.iShowHelp == 1)
                {
                    b_ToggleState = true;
                }
                else
                {
                    b_ToggleState = false;
                }
                break;
        }


        if (b_ToggleState)
        {
            // UIToggle.Start is called first so the toggle is initialized before its state is
            // forced with Set.
            _Togle.Start();
            _Togle.Set(true, true);
        }
        else
        {
            _Togle.Start();
            _Togle.Set(false, true);
        }
    }
}
