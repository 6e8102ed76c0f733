/*
 * Shows the current player's name whenever the delete confirmation panel becomes active.
 */
using UnityEngine;

public class NGUI_SetDeleteName : MonoBehaviour
{
    public UILabel uiLabel_Name;
    private void OnEnable()
    {
        uiLabel_Name.text = ProFile.str_ProFileData.strPlayerData[ProFile.str_ProFileData.iCurentPlayer].sPlayerName;
    }

}
