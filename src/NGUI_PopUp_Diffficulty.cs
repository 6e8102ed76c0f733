/*
 * Keeps a popup list and a label in step with the current player's difficulty, which is held in
 * both GameParameter.iDifficulty and the saved player data. Start uses the stored difficulty as an
 * index into both the popup items and L_DeffList. Both must therefore have an entry for every
 * difficulty value that can be stored.
 */
using UnityEngine;

public class NGUI_PopUp_Diffficulty : MonoBehaviour
{
    public UIPopupList _PopupListDifficulty;
    public UILabel l_CurentDifficulty;
    public int iListCount;
    public int index;
    public GameObject[] L_DeffList;
    // Use this for initialization
    void Start ()
    {
        iListCount = L_DeffList.Length;
        if (_PopupListDifficulty == null)
        {
            _PopupListDifficulty = gameObject.GetComponent<UIPopupList>();
        }

        _PopupListDifficulty.value = _PopupListDifficulty.items[ProFile.str_PlayerData.iDifficult];
        l_CurentDifficulty.text = L_DeffList[ProFile.str_PlayerData.iDifficult].GetComponent<UILabel>().text;
    }
	

    public void OnSelectionChange()
    {
        index = -1;
        // The position of the selected text among the popup items becomes the difficulty, so
        // L_DeffList must follow the same order. For example, item 2 shows L_DeffList[2]'s text
        // and sets difficulty 2.
        int idex = _PopupListDifficulty.items.IndexOf(_PopupListDifficulty.value);

        l_CurentDifficulty.text = L_DeffList[idex].GetComponent<UILabel>().text;
        
        GameParameter.instace.iDifficulty = idex;
        ProFile.str_PlayerData.iDifficult = GameParameter.instace.iDifficulty;
        // The choice is written to the current player's record immediately, so it persists for
        // that player.
        ProFile.SaveCurentPlayer();

    }

    void ItemsIndex(string s_CurentString)
    {
        for (int i = 0; i < iListCount; i++)
        {
            string sRetString = L_DeffList[i].GetComponent<UILabel>().text;

            if (sRetString == s_CurentString)
            {
                index = i;
                i = iListCount;
            }
        }
    }
}
