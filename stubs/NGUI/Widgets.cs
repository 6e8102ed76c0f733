/*
 * Stand-in for the NGUI interface kit: the widgets the game's scripts read and set. UILabel holds
 * its text. UIButton.isEnabled says whether the button takes clicks. UIInput shows its value in
 * its label and has a Submit call for the host (a player pressing Enter). UISlider (0 to 1),
 * UIToggle and UIPopupList hold a value. Each tells its onChange listeners when its value changes
 * (UIInput its onSubmit listeners on Submit); setting the same value again tells nobody.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UIButton : MonoBehaviour
{
    /// <summary>False while the button must not be clicked; a host's click should check it.</summary>
    public bool isEnabled = true;
}

public class UIInput : MonoBehaviour
{
    /// <summary>The label that shows the typed text.</summary>
    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (label != null) label.text = value;
            mValue = value;
        }
    }

    /// <summary>For the host: the player confirms the typed text.</summary>
    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }
}

public class UISlider : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float mValue;

    /// <summary>The slider's position, kept between 0 and 1.</summary>
    public float value
    {
        get { return mValue; }
        set
        {
            float v = value < 0f ? 0f : value > 1f ? 1f : value;
            if (mValue == v) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mValue;

    /// <summary>Setting it is Set(value, true).</summary>
    public bool value
    {
        get { return mValue; }
        set { Set(value, true); }
    }

    /// <summary>Scripts call it before Set; the stand-in has nothing to set up, so a state set after it is kept.</summary>
    public void Start()
    {
    }

    /// <summary>Sets the state; when it changes and notify is true, tells onChange.</summary>
    public void Set(bool state, bool notify)
    {
        if (mValue == state) return;
        mValue = state;
        if (notify) EventDelegate.Execute(onChange);
    }
}

public class UIPopupList : MonoBehaviour
{
    /// <summary>The texts offered, in order.</summary>
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string mValue;

    /// <summary>The selected text.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }
}
