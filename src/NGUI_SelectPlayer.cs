/*
 * One row in the profile list. Clicking it asks SelectPlayerName to switch to this row's slot.
 * SetSelect disables the current player's button so it cannot be clicked again. iSlotId is the row
 * position, not the profile index.
 */
using UnityEngine;

public class NGUI_SelectPlayer : MonoBehaviour
{
    public SelectPlayerName m_SelectPlayerName;
    public int iSlotId;
    public UILabel uiLabel_Name;
    private void OnClick()
    {
        m_SelectPlayerName.SetPlayerID(iSlotId);
    }

    public void SetName(string S_CurentName)
    {
        if (uiLabel_Name != null)
        {
            uiLabel_Name.text = S_CurentName;
        }
    }

    public void SetSelect(bool b_CurentSelect)
    {
        UIButton _CurentButton = GetComponent<UIButton>();
        _CurentButton.isEnabled = !b_CurentSelect;
    }

}
