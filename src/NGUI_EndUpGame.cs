/*
 * End-of-level button that either returns to the main menu or leaves the results panel, chosen by
 * en_EndUpGame; END_UP_GAME_WIN_PANEL has no case and does nothing.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that acts as the functionality for FINAL button of final panels.
/// </summary>

public class NGUI_EndUpGame : MonoBehaviour
{
	
	public GameObject CloseMenuPanel_01;
	public GameObject CloseMenuPanel_02;
	public GameObject OpenMenuPanel_01;
	public GameObject OpenMenuPanel_02;
	public GameObject OpenMenuPanel_03;
	public enumEndUpGame en_EndUpGame;
	
	void OnClick()
	{
		switch (en_EndUpGame) {
			case enumEndUpGame.END_UP_MAIN_MENU:
				// Both branches reset GameParameter the same way. Play is then stopped with pause
				// set while time runs again, and bUpdateHud is raised for the next frame.
				if (GameParameter.instace.iGameFail == 0) {
					GameParameter.instace.Reset();
				} else {
					GameParameter.instace.Reset();
				}			
				GameParameter.instace.pause = true;
				GameParameter.instace.isPlaying = false;
				Time.timeScale = 1f;
				GameBarManager.instance.UpdateTopScores();

				if (CloseMenuPanel_01 != null) {
					NGUITools.SetActive(CloseMenuPanel_01, false);
				}
				if (CloseMenuPanel_02 != null) {
					NGUITools.SetActive(CloseMenuPanel_02, false);
				}
				if (OpenMenuPanel_01 != null) {
					NGUITools.SetActive(OpenMenuPanel_01, true);
				}
				if (OpenMenuPanel_02 != null) {
					NGUITools.SetActive(OpenMenuPanel_02, true);
				}
				break;
			case enumEndUpGame.END_UP_RESULT_PANEL:
				Time.timeScale = 1f;
				// With iGameFail at zero the third panel opens on top; otherwise the second close
				// panel is hidden and the first open panel is shown instead.
				if (GameParameter.instace.iGameFail == 0) {
					if (OpenMenuPanel_03 != null) {
						NGUITools.SetActive(OpenMenuPanel_03, true);
					}
				} else {
					if (CloseMenuPanel_02 != null) {
						NGUITools.SetActive(CloseMenuPanel_02, false);
					}
					if (OpenMenuPanel_01 != null) {
						NGUITools.SetActive(OpenMenuPanel_01, true);
					}
				}
				// The bar is refreshed at once, then bUpdateHud asks for another pass on the next
				// Update.
				GameBarManager.instance.UpdateGameBar();
				GameBarManager.instance.UpdateTopScores();
				if (CloseMenuPanel_01 != null) {
					NGUITools.SetActive(CloseMenuPanel_01, false);
				}
				if (OpenMenuPanel_02 != null) {
					NGUITools.SetActive(OpenMenuPanel_02, true);
				}
				break;
		}
	}
	public enum enumEndUpGame {
		END_UP_MAIN_MENU = 0,
		END_UP_RESULT_PANEL = 1,
		END_UP_GAME_WIN_PANEL = 2,
	}
}
