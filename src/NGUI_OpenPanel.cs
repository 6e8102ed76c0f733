/*
 * Handles a click on a menu button. It hides up to two panels, shows one, records the panel type
 * and any remembered return panel on GameBarManager, then applies the side effect of
 * en_OpenPanelType. Pause and resume always change GameParameter's pause flag and Time.timeScale
 * together. Starting a game reloads level data before the fade. Returning to the main menu sets
 * the next scene to 1 before the fade, so the fader loads the menu rather than a level.
 */
using UnityEngine;

public class NGUI_OpenPanel : MonoBehaviour
{
    public GameObject OpenPanel;        // Панель которую нужно отрыть
    public GameObject ClosePanel_1;     // панель которую нужно закрыть
    public GameObject ClosePanel_2;     // панель которую нужно закрыть
    public enumOpenPanel en_OpenPanelType;  // тип обработки
    /// <summary>
    /// Any value above zero other than 1 or 2 leaves both remembered panels unchanged, while zero
    /// or below clears both of them.
    /// </summary>
    public int iMemoryPanel;                // сохранить если это 1 уровень 1, 2 уровень 2

    /// <summary>
    /// Panels are closed before the new one is opened, so a panel set both to close and to open
    /// ends up shown.
    /// </summary>
    private void OnClick()
    {
        if ( ClosePanel_1 != null)
        {
            NGUITools.SetActive(ClosePanel_1, false);
        }

        if (ClosePanel_2 != null)
        {
            NGUITools.SetActive(ClosePanel_2, false);
        }

        if (OpenPanel != null)
        {
            NGUITools.SetActive(OpenPanel, true);
        }
        
        GameBarManager.instance.en_OpenPanel = en_OpenPanelType;
        if(iMemoryPanel > 0)
        {
            if (iMemoryPanel == 1)
            {
                // ClosePanel_1 is what gets stored as the panel to come back to, so it must be the
                // parent panel when iMemoryPanel is set.
                GameBarManager.instance.RootPanel_FerstLevel = ClosePanel_1;
                GameBarManager.instance.en_MemoryPanel = enumMemoryPanel.PANEL_MEMORY_LEVEL_01;
                
            }
            if (iMemoryPanel == 2)
            {
                GameBarManager.instance.RootPanel_SecondLevel = ClosePanel_1;
                GameBarManager.instance.en_MemoryPanel = enumMemoryPanel.PANEL_MEMORY_LEVEL_02;
                
            }
        }
        else
        {
            GameBarManager.instance.RootPanel_FerstLevel = null;
            GameBarManager.instance.RootPanel_SecondLevel = null;
        }

        switch (en_OpenPanelType)
        {
            case enumOpenPanel.PANEL_SELECT_DEFAULT:
                break;

            case enumOpenPanel.PANEL_SELECT_PAUSE:
                GameParameter.instace.Pause(true);
                // A time scale of 0 stops time-scaled updates and physics while the pause menu is
                // open.
                Time.timeScale = 0.0f;
                break;

            case enumOpenPanel.PANEL_SELECT_AN_PAUSE:
                GameParameter.instace.Pause(false);
                Time.timeScale = 1.0f;
                // On resume the cursor is locked and hidden again for play.
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
                break;

            case enumOpenPanel.PANEL_START_GAME:
                // SetLevelParametr reloads the current player and sets i_NextLevel, which
                // NGUI_ScreenFader.FadeInFinished passes to LoadScene.
                GameParameter.instace.SetLevelParametr();
                GameParameter.instace.Pause(false);
                Time.timeScale = 1.0f;
                GameBarManager.instance.ScreenFadeIn();
                Debug.Log("NextLevel");
                break;

            case enumOpenPanel.PANEL_SET_MAIN_MENU:
                // NGUI_ScreenFader.FadeInFinished skips SetLevelParametr when i_NextLevel is 1, so
                // that method does not overwrite this value.
                GameParameter.instace.i_NextLevel = 1;// страница main menu
                GameBarManager.instance.ScreenFadeIn();// перезагрузка страницы
                GameParameter.instace.isPlaying = false;
                break;

            case enumOpenPanel.PANEL_ENTER_NAME:
                // OpenPanel must be set and must carry SelectPlayerName, because the list is
                // rebuilt each time this panel opens.
                OpenPanel.GetComponent<SelectPlayerName>().FillList();
                break;
        }
     

    }


}
