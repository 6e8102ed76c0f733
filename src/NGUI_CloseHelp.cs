/*
 * Closes the help panel, opens up to two others and starts play by setting isPlaying and locking
 * and hiding the cursor.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that acts as the functionality for press final button
/// QUICK START form HELP PANEL page.
/// </summary>

public class NGUI_CloseHelp : MonoBehaviour
{
	public GameObject CloseMenuPanel;
	public GameObject OpenMenuPanel_1;
	public GameObject OpenMenuPanel_2;
	
	void OnClick()
	{
		QuickStart();
	}
	/// <summary>
	/// Public, and the click handler only forwards to it; each null panel reference is skipped.
	/// </summary>
	public void QuickStart()
	{
		// hide menu
		if (CloseMenuPanel != null) {
			NGUITools.SetActive(CloseMenuPanel, false);
		}
		if (OpenMenuPanel_1 != null) {
			NGUITools.SetActive(OpenMenuPanel_1, true);
		}
		if (OpenMenuPanel_2 != null) {
			NGUITools.SetActive(OpenMenuPanel_2, true);
		}
		// Global Set Game is Play
		GameParameter.instace.isPlaying = true;
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}
}
