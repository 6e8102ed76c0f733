/*
 * Button handler that hides one panel and shows another, then applies an optional side effect
 * picked in the inspector: pausing, resuming with a locked cursor, or saving the player and
 * profile.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that acts as the functionality for HIDE button panel form Select panel.
/// </summary>

public class NGUI_ChangePanel : MonoBehaviour
{
	public GameObject ClosePanel;
	public GameObject OpenPanel;
	public enumChangeAddOption en_ChangeAddOption;

	void OnClick()
	{
		NGUITools.SetActive(ClosePanel, false);
		NGUITools.SetActive(OpenPanel, true);
		// The swap happens before the option, so a save or pause runs after the new panel is
		// active; SET_ClOSE_MOONSHINE adds nothing beyond the swap.
		switch(en_ChangeAddOption) {
			case enumChangeAddOption.ADDITION_NO: break;
			case enumChangeAddOption.SET_GAME_PAUSE: 
				GameParameter.instace.pause = true;
				Time.timeScale = 0f;
				break;
			case enumChangeAddOption.SET_GAME_CONTINUE: 
				GameParameter.instace.pause = false;
				Time.timeScale = 1f;
				Cursor.lockState = CursorLockMode.Locked;
				Cursor.visible = false;
				break;
			case enumChangeAddOption.SET_ClOSE_MOONSHINE: 
				break;
			case enumChangeAddOption.SET_ClOSE_SELECT_CHARACTERS:
				ProFile.SaveCurentPlayer();
				ProFile.SaveProFile();
				break;
		}
	}
	public enum enumChangeAddOption {
		ADDITION_NO = 0,
		SET_GAME_PAUSE,
		SET_GAME_CONTINUE,
		SET_ClOSE_MOONSHINE,
		SET_ClOSE_SELECT_CHARACTERS,
	}
}
