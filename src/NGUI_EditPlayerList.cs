/*
 * Routes a profile-list button click to SelectPlayerName according to its type. NEW opens name
 * entry, DELETE opens the delete confirmation, CONFIRM carries out the confirmation, and RETURN
 * backs out. Any other value does nothing.
 */
using UnityEngine;

public class NGUI_EditPlayerList : MonoBehaviour
{
    public SelectPlayerName m_SelectPlayerName;
    public enumEditPlayerList en_EditPlayerList;

    void OnClick()
    {
        switch (en_EditPlayerList)
        {
            case enumEditPlayerList.NEW:
                m_SelectPlayerName.SetEnterName();
                break;

            case enumEditPlayerList.DELETE:

                m_SelectPlayerName.SetDeleteName();
                break;

             case enumEditPlayerList.CONFIRM:
                m_SelectPlayerName.ConfirmDeleteName(true);
                break;

             case enumEditPlayerList.RETURN:
                m_SelectPlayerName.ConfirmDeleteName(false);
                break;

            default:
                break;
        }

    }
}
