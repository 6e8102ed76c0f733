/*
 * Button handler that hides every active object tagged InGameMenu, then shows up to two chosen
 * panels.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that acts as the functionality for CLOSE button for FIX STUFF panels.
/// </summary>

public class NGUI_CloseAllPanel : MonoBehaviour
{
	public GameObject OpenMenuPanel_01;
	public GameObject OpenMenuPanel_02;
	
	void OnClick()
	{
		// FindGameObjectsWithTag only returns active objects, so panels that are already hidden
		// are left alone.
		foreach (GameObject menuPanel in GameObject.FindGameObjectsWithTag("InGameMenu")) {
		    NGUITools.SetActive(menuPanel, false);
		}
		if (OpenMenuPanel_01 != null) {
			NGUITools.SetActive(OpenMenuPanel_01, true);
		}
		if (OpenMenuPanel_02 != null) {
			NGUITools.SetActive(OpenMenuPanel_02, true);
		}
	}
}
