/*
 * Continue button on the final panel: it updates the player profile for the next level or resets
 * it for a new run, saves it, starts the screen fade-in and hides ClosePanel_1.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that acts as the functionality for press CONTINUE
/// button form Final panel.
/// </summary>

public class NGUI_NextLevelLoader : MonoBehaviour
{
	public enum_NextLevelMode en_NextLevelMode;
	public GameObject ClosePanel_1;
	
	void Start()
	{
	
	}
	
	void OnClick()
	{
		switch (en_NextLevelMode) {
			case enum_NextLevelMode.NEXT_LEVEL:
				// Save curent ammunition
				FPS_AmmunitionManager.instace.SaveAmmunition();
				// update curent profile
				ProFile.str_PlayerData.iCurentLevel ++;
				ProFile.str_PlayerData.iCurentLife = GameParameter.instace.iLifePoint;
				ProFile.str_PlayerData.i_Armour = GameParameter.instace.iArmour;
				// Save curent player
				ProFile.SaveCurentPlayer();
				ProFile.SaveProFile();
				// Play level visualisation
				GameBarManager.instance.ScreenFadeIn();
				break;
			case enum_NextLevelMode.DEMO_COMPLITE:
				// DEMO 0 =>> 1
				GameParameter.instace.i_NextLevel = 1;
				ProFile.str_PlayerData.iCurentLevel = 2;
				ProFile.str_PlayerData.iCurentLife = 100;
				ProFile.str_PlayerData.i_Armour = 100;
				// Save curent player
				ProFile.SaveCurentPlayer();
				ProFile.SaveProFile();
				GameBarManager.instance.ScreenFadeIn();
				break;
			case enum_NextLevelMode.GEME_END:
				// DEMO 0 =>> 1
				GameParameter.instace.i_NextLevel = 1;
				ProFile.str_PlayerData.iCurentLevel = 2;
				ProFile.str_PlayerData.iCurentLife = 100;
				ProFile.str_PlayerData.i_Armour = 100;
				// Save curent player
				ProFile.SaveCurentPlayer();
				ProFile.SaveProFile();
				GameBarManager.instance.ScreenFadeIn();
				break;
		}
		// The panel is hidden for every mode, after the fade has started.
		if (ClosePanel_1 != null) {
			NGUITools.SetActive(ClosePanel_1, false);
		}
	}
	// function variables
	public enum enum_NextLevelMode{
		NEXT_LEVEL = 0,
		DEMO_COMPLITE,
		GEME_END,
	}
}
