/*
 * Accepts a typed player name on a click or a submit and ignores names that are empty or made only
 * of spaces. A valid name fills the first free profile slot found by SelectPlayerName, makes that
 * slot current, saves it and clears the input. The list is then refreshed, even when all eight
 * slots are full.
 */
using UnityEngine;

public class NGUI_EnterNewName : MonoBehaviour
{
    public UILabel uiLabel_Name;
    public UIInput m_UIInput;
    public int iCounter;
    public SelectPlayerName m_SelectPlayerName;
    
    void OnClick()
    {
        OnSubmit();
    }

    public void OnSubmit()
    {
        string sPlayerName = uiLabel_Name.text;
        int iLenght = sPlayerName.Length;
        // iCounter ends at 1 if any character is not a space. For example, "  a" passes and "   "
        // fails; a tab counts as a non-space character.
        iCounter = 0;
        if (iLenght > 0)
        {
            for (int i = 0; i < iLenght; i++)
            {
                if (sPlayerName[i] != ' ')
                {
                    iCounter = 1;
                }
            }
        }

        if (iCounter > 0)
        {
            // AddNewProFile
            if (m_SelectPlayerName.iCurentFreeSlot != -1)
            {
                // LoadProgress switches to the free slot and loads it before the name and used
                // flag are written, so those writes go to the new slot's record.
                ProFile.str_ProFileData.iCurentPlayer = m_SelectPlayerName.iCurentFreeSlot;
                GameParameter.instace.LoadProgress(ProFile.str_ProFileData.iCurentPlayer);
                ProFile.str_ProFileData.iUseCurentProfile = 1;
                ProFile.str_PlayerData.sPlayerName = uiLabel_Name.text;
                ProFile.str_PlayerData.iUseCurentSlot = 1;

                // Both the label and the input field are cleared.
                uiLabel_Name.text = "";
                m_UIInput.value = uiLabel_Name.text;

                GameParameter.instace.SaveProgress();
            }

            m_SelectPlayerName.EnterNameCOmplite();
        }
    }
}
