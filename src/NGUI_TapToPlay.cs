/*
 * Leaves the start screen. It refreshes the game bar and hides the start panel. When iCurentLevel
 * is 0 it shows the intro panel with music stopped; otherwise it shows both main menu roots and
 * marks the game as playing. Both paths then clear the pause flag and call ProFile.ResetProFile.
 * QuickStart is public, so it can run without a click.
 */
using UnityEngine;

public class NGUI_TapToPlay : MonoBehaviour
{
    public GameObject OpenMenuPanel_1;   // это два рутовых объекта меню которые параллельно появляются
    public GameObject OpenMenuPanel_2;   // это два рутовых объекта меню которые параллельно появляются
    public GameObject IntroMenuPanel;    // объект меню которые должен появиться вначале
    public GameObject HelpMenuPanel;     // объект меню подсказки для левельдизайнов
    public GameObject CloseMenuPanel;    // объект menustart в котором находится обновляе;ая таблица профайлов

    private void OnClick()
    {
        QuickStart();

    }

    public void QuickStart()
    {
        // The profiles are refreshed first, before any panel changes.
        GameBarManager.instance.UpdateGameBar();    // Обновить профайлы

        if (CloseMenuPanel != null)
        {
            NGUITools.SetActive(CloseMenuPanel, false);
        }
        // iCurentLevel is copied from the current player's saved level by
        // GameParameter.SetLevelParametr, and a value of 0 selects the intro path.
        if (GameParameter.instace.iCurentLevel == 0)
        {
            if (IntroMenuPanel != null)
            {
                NGUITools.SetActive(IntroMenuPanel, true);
            }
            LevelMusic.instance.PlayMusic(enumLevelMusikType.LEVEL_MUSIK_NULL, enumLevelMusikType.LEVEL_MUSIK_NULL);
        }
        else
        {
            if (OpenMenuPanel_1 != null)
            {
                NGUITools.SetActive(OpenMenuPanel_1, true);
            }
            if (OpenMenuPanel_2 != null)
            {
                NGUITools.SetActive(OpenMenuPanel_2, true);
            }

            GameParameter.instace.isPlaying = true;
        }
        GameParameter.instace.pause = false;

        // This runs after the panel change, whichever path was taken.
        ProFile.ResetProFile();
    }
}
