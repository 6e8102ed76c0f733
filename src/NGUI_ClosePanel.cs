/*
 * Close button that hides its panel and reopens the parent recorded in GameBarManager, then saves
 * the profile when the options panel was the open one.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that acts as the functionality for CLOSE button for FIX STUFF panels.
/// </summary>

public class NGUI_ClosePanel : MonoBehaviour
{
	public GameObject ClosePanel;
	
	void OnClick()
	{
		NGUITools.SetActive(ClosePanel, false);
		// Only one level is restored per click: the second level if set, else the first. The used
		// slot is cleared, so the next close climbs one level higher.
		if (GameBarManager.instance.RootPanel_SecondLevel != null) {
			NGUITools.SetActive(GameBarManager.instance.RootPanel_SecondLevel, true);
			GameBarManager.instance.RootPanel_SecondLevel = null;
		} else {
			if (GameBarManager.instance.RootPanel_FerstLevel != null) {
				NGUITools.SetActive(GameBarManager.instance.RootPanel_FerstLevel, true);
				GameBarManager.instance.RootPanel_FerstLevel = null;
			}
		}
		switch (GameBarManager.instance.en_OpenPanel) {
			case enumOpenPanel.PANEL_SELECT_DEFAULT: break;
			case enumOpenPanel.PANEL_SELECT_OPTIONS:  
				// Save curent options
				ProFile.SaveProFile();
				break;
		}
	}
}
