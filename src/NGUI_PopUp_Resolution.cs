/*
 * Fills a popup with the screen resolutions that are at least 1024 pixels wide and applies the
 * chosen one, keeping the current full-screen mode. The label starts with the window's current
 * size and then mirrors the selected item text.
 */
using UnityEngine;

public class NGUI_PopUp_Resolution : MonoBehaviour
{
  
    UIPopupList _PopupListResolution;
    public UILabel l_CurentResolution;
    Resolution[] resolutions;
    public int iListCount;
    public int index;
    // Use this for initialization
    void Start ()
    {
   
        l_CurentResolution.text = Screen.width.ToString() + "x" + Screen.height.ToString();
        resolutions = Screen.resolutions;
        iListCount = resolutions.Length;

        _PopupListResolution = gameObject.GetComponent<UIPopupList>();
        foreach(Resolution res in resolutions)
        {
            if(res.width >= 1024)
            {
                // Items are added as "widthxheight", the same text that ItemsIndex rebuilds when
                // it looks for a match.
                _PopupListResolution.items.Add(res.width +"x"+ res.height);
                iListCount++;
            }
        }

    }

    public void OnSelectionChange()
    {
        index = -1;
        l_CurentResolution.text = _PopupListResolution.value;
        ItemsIndex(_PopupListResolution.value);
        // An index of -1 means no resolution matched the text, and then the screen is left
        // unchanged.
        if (index != -1)
        {
            Screen.SetResolution(resolutions[index].width, resolutions[index].height, Screen.fullScreen);
        }
    }

    void ItemsIndex(string s_CurentString)
    {
        string sRetString;
        for (int i = 0; i < resolutions.Length; i++)
        {
            // Matching compares text, so sizes listed more than once (for example at several
            // refresh rates) resolve to the first match. The loop exits early by setting i to
            // resolutions.Length.
            sRetString = resolutions[i].width + "x" + resolutions[i].height;
            if (sRetString == s_CurentString)
            {
                index = i;
                i = resolutions.Length;
            }
        }
    }
}
