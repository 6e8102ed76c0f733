/*
 * Manages the player picker over eight fixed profile slots in ProFile's data. FillList maps
 * visible rows to used slots, finds the first free slot for a new name and marks the current
 * player's row. Every add, switch and delete ends by calling FillList again. Three panels
 * alternate: the name list, name entry and delete confirmation.
 */
using UnityEngine;

public class SelectPlayerName : MonoBehaviour
{
//Менеджер выподающего списка имен

    public GameObject m_SelectName;
    public GameObject m_ConfirmedDelete;
    public GameObject m_EnterNewName;
    public GameObject[] m_PlayerList;
    public int iPlayerId; // уникальный id игрока
    /// <summary>
    /// iSlotList[row] holds the profile slot shown in that row, or -1 for an unused row. For
    /// example, with slots 0 and 3 in use it becomes {0, 3, -1, ...}.
    /// </summary>
    public int[] iSlotList = new int[8];
    /// <summary>
    /// Set before FillList after a confirmed delete, so that the first used slot FillList finds
    /// becomes the current player.
    /// </summary>
    public bool bWaitNextPlaeyr;
    /// <summary>
    /// Row index of the current player in the list, or 0 when no row matches.
    /// </summary>
    public int iCurentSlotID;
    public int iSelectSlotID;
    /// <summary>
    /// First unused slot index, or -1 when all eight slots are in use.
    /// </summary>
    public int iCurentFreeSlot;
    public UILabel sPlaer_Name;
    // Use this for initialization

    void Start()
    {
        bWaitNextPlaeyr = false;
        FillList();
    }
    void Update()
    {
      
    }

    public void SetPlayerID(int iSlotID)
    {
        // A row index is turned into a slot through iSlotList. The profile is loaded and the list
        // rebuilt only when that slot is not already current.
        int curent = ProFile.str_ProFileData.iCurentPlayer;

        if (curent != iSlotList[iSlotID])
        {
            GameParameter.instace.LoadProgress(iSlotList[iSlotID]);
            FillList();
        }
    }

    /// <summary>
    /// Заполняем  список памяти
    /// </summary>
    public void FillList()
    {
        Debug.Log("SelectPlayerName FillList()");
        iPlayerId = ProFile.str_ProFileData.iCurentPlayer;
        int i = 0;  // список имен
        int iUsedSlots = 0;  // текущая позиция
        iCurentSlotID = 0;
        // m_PlayerList needs at least eight entries, because every row is hidden before the used
        // ones are shown again.
        for (i = 0; i < 8; i++)
        {
            iSlotList[i] = -1;
            m_PlayerList[i].SetActive(false);
        }
        // If every slot turns out to be used, this 0 is replaced by -1 below.
        iCurentFreeSlot = 0;
        bool bFindSlot = false;
        for (i = 0; i < 8; i++)
        {            
            if (ProFile.str_ProFileData.strPlayerData[i].iUseCurentSlot == 1)
            {
                // After a delete, the first used slot becomes current. For example, with slots 2
                // and 5 left, slot 2 becomes current.
                if (bWaitNextPlaeyr)
                {
                    bWaitNextPlaeyr = false;
                    ProFile.str_ProFileData.iCurentPlayer = i;
                }
                   
                iSlotList[iUsedSlots] = i;
                iUsedSlots++;
            }
            else
            {
                if (!bFindSlot)
                {
                    bFindSlot = true;
                    iCurentFreeSlot = i;
                }
                
            }

        }
        // Above 7, all eight slots are used, so no room is left for a new name.
        if (iUsedSlots > 7)
        {
            iCurentFreeSlot = -1;
        }
        // With no profiles the list is hidden and name entry opens directly.
        if (iUsedSlots == 0)
        {
            m_SelectName.SetActive(false);
            m_EnterNewName.SetActive(true);
        }
        else
        {
            for (i = 0; i < iUsedSlots; i++)
            {
                m_PlayerList[i].SetActive(true);
                m_PlayerList[i].GetComponent<NGUI_SelectPlayer>().SetName(ProFile.str_ProFileData.strPlayerData[iSlotList[i]].sPlayerName);
                // Only the current player's row is disabled, and only its name is copied to
                // sPlaer_Name. If the current slot is unused, no row matches and both stay as they
                // were.
                if (iSlotList[i] == ProFile.str_ProFileData.iCurentPlayer)
                {
                    m_PlayerList[i].GetComponent<NGUI_SelectPlayer>().SetSelect(true);
                    iCurentSlotID = i;
                    sPlaer_Name.text = ProFile.str_ProFileData.strPlayerData[ProFile.str_ProFileData.iCurentPlayer].sPlayerName;
                }
                else
                {
                    m_PlayerList[i].GetComponent<NGUI_SelectPlayer>().SetSelect(false);
                }

            }
        }
    }
    /// <summary>
    /// Введен новый игрок
    /// </summary>
    public void EnterNameCOmplite()
    {
        // Returns to the name list after a new name is entered, refreshes the list and has
        // GameBarManager switch to the main menu.
        m_SelectName.SetActive(true);
        m_EnterNewName.SetActive(false);
        sPlaer_Name.text = ProFile.str_ProFileData.strPlayerData[ProFile.str_ProFileData.iCurentPlayer].sPlayerName;
        FillList();
        GameBarManager.instance.SetMainMenu();
    }
    /// <summary>
    /// Запросили ввод нового имени
    /// </summary>
    public void SetEnterName()
    {
        m_SelectName.SetActive(false);
        m_EnterNewName.SetActive(true);
    }
    /// <summary>
    /// Запросили удаление 
    /// </summary>
    public void SetDeleteName()
    {
        m_SelectName.SetActive(false);
        m_ConfirmedDelete.SetActive(true);
    }
    /// <summary>
    /// Подтвердили удаление
    /// </summary>
    public void ConfirmDeleteName(bool b_Confirm)
    {
       // On confirm, ProFile.ResetProFile runs first. FillList, with bWaitNextPlaeyr set, then
       // makes the first remaining used slot current, LoadCurentPlayer loads it, and the profile is
       // saved only after that choice. On cancel only the panels switch back.
       if (b_Confirm)
        {
            ProFile.ResetProFile();
            m_SelectName.SetActive(true);
            m_ConfirmedDelete.SetActive(false);
            bWaitNextPlaeyr = true;
            FillList();
            ProFile.LoadCurentPlayer();
            ProFile.SaveProFile();
        }
        else
        {
            m_SelectName.SetActive(true);
            m_ConfirmedDelete.SetActive(false);
        }
        
    }

}
