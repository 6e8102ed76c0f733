/*
 * Central HUD and menu controller reached through the static instance. Other scripts raise flags
 * on GameParameter.instace, and Update consumes them each frame to refresh life, the hit and death
 * splashes, and the ammo labels. While a level is playing, Escape toggles the in-game menu, the
 * time scale and the cursor lock. The Set* methods switch which panels are visible, and a
 * countdown hides pop-up text after a delay.
 */
using UnityEngine;

public class GameBarManager : MonoBehaviour {
	// /////////////////////////////////////////////////////////////////////////	
	// Declaring variables //////////////////////////////////////////////////////	
	public static GameBarManager instance;
	/// <summary>
	/// Set by the first Awake and never cleared, so only the first GameBarManager becomes instance
	/// and later copies leave it untouched.
	/// </summary>
	private static bool b_GameBarManager = false;
	
	public GameObject m_MainMenuBoard;
	public GameObject m_EnterNewName;
	
	public GameObject m_HudMenuBotton;
	public GameObject m_HudInGameMenu;
	public GameObject m_HudData;
	public GameObject m_HudResultsPanel;
	public GameObject m_HudDemoCompletePanel;
	public GameObject m_HudFinPanel;
	public GameObject m_HudHelpfulPanel;
	
	public GameObject PopUpPanel;
	public GameObject InteractPanel;
	
	public GameObject m_ScreenFader;
	
	// Open last panel
	public enumOpenPanel en_OpenPanel;
	public enumMemoryPanel en_MemoryPanel;
	/// <summary>
	/// Parents that NGUI_ClosePanel reopens when a panel closes; the second level is restored first
	/// and each reference is cleared after use.
	/// </summary>
	public GameObject RootPanel_FerstLevel;
	public GameObject RootPanel_SecondLevel;
	
	// /////////////////////////////////////////////////////////////////////////	
	// hud variables //////////////////////////////////////////////////////	
	public UILabel sPlayer_Name;
	public UILabel sCurentLevel;
	// hud ammunition
	public UILabel t_NumBullet;
	public UILabel t_TotalBullet;
	// hud life
	public UILabel t_CurentLife;
	// hud secret
	public UILabel t_TotalSecret;
	public UILabel t_CurentSecret;
	// hud splash
	public GameObject SplasHit;
	public GameObject SplasDead;
	// ammunition sprite
	// b_Pistol,b_Machinegun,b_Rifle,b_Shotgun,b_Flamer,b_BFG
	// turn off
	public GameObject[] m_ShellSprite;
	
	// Aim sprite
	// a_Cross,a_Round,a_TargetSquare,a_X
	public GameObject[] m_AimSprite;
	
	// pop up text
	public GameObject[] m_PopUpText;
	// delay for pop up text
	private bool b_UsePopUpText_Delay;
	/// <summary>
	/// Seconds left before Update hides the pop-up text; it only counts down while
	/// b_UsePopUpText_Delay is set.
	/// </summary>
	private float f_PopUpTextTime = 1f;
	
	
	// /////////////////////////////////////////////////////////////////////////	
	// egin other functions /////////////////////////////////////////////////////	
	void Awake() {
		if (!b_GameBarManager) {
			instance = this;
			b_GameBarManager = true;
		} else {
		}
		
	}
	
	// Use this for initialization
	void Start () {
		en_OpenPanel = enumOpenPanel.PANEL_SELECT_DEFAULT;
		en_MemoryPanel = enumMemoryPanel.PANEL_MEMORY_LEVEL_NONE;
		UpdateTopScores();
	}
	
	// Update is called once per frame
	void Update () {
		// Testing block
		if (Input.GetKeyDown (KeyCode.F7) && Input.GetKeyDown (KeyCode.Return)) {			
			// Test shortcut: F7 and Return pressed down in the same frame end the level as a win
			// and open the results.
			GameParameter.instace.bGameWin = true;
			GameParameter.instace.isPlaying = false;
			SetResultsPanel ();
		}
		// End Testing
		if (GameParameter.instace.isPlaying) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				// While paused, Escape only resumes when the in-game menu is the visible panel, so
				// a pause opened by a tip panel is not lifted here.
				if (GameParameter.instace.pause) {  
					if (NGUITools.GetActive (m_HudInGameMenu)) {
						NGUITools.SetActive (m_HudInGameMenu, false);
						Time.timeScale = 1f;
						Cursor.lockState = CursorLockMode.Locked;
						Cursor.visible = false;
						GameParameter.instace.pause = false;
						Debug.Log("UnPause");
					}
				} else {
					// Opening the menu frees the cursor and sets timeScale to 0, which also
					// freezes the pop-up countdown because it uses Time.deltaTime.
					NGUITools.SetActive (m_HudInGameMenu, true);
					Cursor.lockState = CursorLockMode.None;
					Cursor.visible = true;
					GameParameter.instace.pause = true;
					Time.timeScale = 0f;
					Debug.Log("Pause");
				}
				Debug.Log ("Cancel");
			}
		}
		// Update HUD
		if (GameParameter.instace.bUpdateHud) {
			// Dirty flag raised by other scripts and consumed once, so the labels are rewritten
			// only when something changed.
			UpdateGameBar();
			GameParameter.instace.bUpdateHud = false;
		}
		// Update Weapon
		if (GameParameter.instace.bUpdateHudWeapon) {
			GameParameter.instace.bUpdateHudWeapon = false;
			UpdateWeaponBar();
		}
		// Drop pop up text
		if (b_UsePopUpText_Delay) {
			// When the countdown drops below zero, SetPopUpText with TEXT_NONE hides the text and
			// also clears the delay flag.
			f_PopUpTextTime -= Time.deltaTime;
			if (f_PopUpTextTime < 0) {
				b_UsePopUpText_Delay = false;
				SetPopUpText(enumPopUpText.TEXT_NONE, false, 0);
			}
		}
	}
	public void UpdateGameBar() {
		// Each sub-flag is consumed on its own; a hit flashes SplasHit from full alpha to clear
		// over 0.4 s.
		if (GameParameter.instace.bSetHit) {
			GameParameter.instace.bSetHit = false;
			TweenAlpha tween = UITweener.Begin<TweenAlpha> (SplasHit, 0.4f, 0f);
			tween.from = 1f;
			tween.to = 0f;
		}
		// Death fades SplasDead in over 1 s and leaves SplasHit at half alpha.
		if (GameParameter.instace.bSetSplashDead) {
			GameParameter.instace.bSetSplashDead = false;
			TweenAlpha tween = UITweener.Begin<TweenAlpha> (SplasDead, 1f, 0f);
			tween.from = 0f;
			tween.to = 1f;
			tween = UITweener.Begin<TweenAlpha> (SplasHit, 0.4f, 0f);
			tween.from = 0f;
			tween.to = 0.5f;
		}
		if (GameParameter.instace.bUpdateLife) {
			t_CurentLife.text = GameParameter.instace.iLifePoint.ToString();
			GameParameter.instace.bUpdateLife = false;
		}
	}
	public void UpdateWeaponBar() {
		// Every shell sprite is hidden, and only the two count labels are refreshed from the
		// catalog entry at i_CurentShell.
		int n = m_ShellSprite.Length;
		for (int i = 0; i < n; i++) {
			m_ShellSprite[i].SetActive(false);
		}
		t_NumBullet.text = FPS_AmmunitionManager.instace.m_ShellCatalog[FPS_AmmunitionManager.instace.i_CurentShell].i_RemainShellInClip.ToString();
		t_TotalBullet.text = FPS_AmmunitionManager.instace.m_ShellCatalog[FPS_AmmunitionManager.instace.i_CurentShell].i_TotalShell.ToString();
	}
	public void UpdateTopScores() {
		GameParameter.instace.bUpdateHud = true;
	}
	/// <summary>
	/// Puts the HUD into its starting state for a level: both splashes tween to zero alpha, pending
	/// hit and death flags are dropped so no stale flash plays, the crosshair is reset and the life
	/// label is forced to refresh.
	/// </summary>
	public void SetGameBarData() {
		TweenAlpha tween = UITweener.Begin<TweenAlpha>(SplasDead, 0.1f, 0f);
		tween.from = 0f;
		tween.to = 0f;
		tween = UITweener.Begin<TweenAlpha>(SplasHit, 0.1f, 0f);
		tween.from = 0f;
		tween.to = 0f;
		GameParameter.instace.bSetHit = false;
		GameParameter.instace.bSetSplashDead = false;
		instance.SetAimSprite (enumAimSprite.AIM_CROSS);
		GameParameter.instace.bUpdateLife = true;
		UpdateGameBar();
	}
	// ============================
	// Menu
	public void SetMainMenu() {
		// Remembers whether the name-entry panel was already open; the fade only runs when it was
		// not.
		bool bEnterNameOpen = false;
		if (NGUITools.GetActive (m_EnterNewName)) {
			bEnterNameOpen = true;
		}
		// A zero iUseCurentProfile shows name entry instead of the board; otherwise the current
		// player's name is read from the profile list.
		if (ProFile.str_ProFileData.iUseCurentProfile == 0) {
			// enter new name
			NGUITools.SetActive (m_MainMenuBoard, false);
			NGUITools.SetActive (m_EnterNewName, true);
		} else {
			NGUITools.SetActive (m_MainMenuBoard, true);
			NGUITools.SetActive (m_EnterNewName, false);
			sPlayer_Name.text = ProFile.str_ProFileData.strPlayerData[ProFile.str_ProFileData.iCurentPlayer].sPlayerName;
		}
		if (m_HudData != null) {
			NGUITools.SetActive(m_HudData, false);
		}
		// Leaving play unpauses, restores normal time and clears both the win and fail flags so
		// they do not carry into the next level.
		GameParameter.instace.Pause(false);
		Time.timeScale = 1f;
		// Re-set win flag
		GameParameter.instace.bGameFail = false;
		GameParameter.instace.bGameWin = false;
		if (!bEnterNameOpen) {
			ScreenFadeOut();
		}
	}
	public void SetInGameMenu() {
		if (m_HudMenuBotton != null) {
			NGUITools.SetActive(m_HudMenuBotton, true);
		}
		if (m_HudData != null) {
			NGUITools.SetActive(m_HudData, true);
		}
	}
	public void SetFinPanel() {
		// Close buttons
		if (m_HudMenuBotton != null) {
			NGUITools.SetActive(m_HudMenuBotton, false);
		}
		if (m_HudData != null) {
			NGUITools.SetActive(m_HudData, false);
		}
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
		
		// open Fin Panel
		if (m_HudFinPanel != null) {
			NGUITools.SetActive(m_HudFinPanel, true);
		}
		ScreenFadeOut();
	}
	public void SetHudData() {
		ScreenFadeOut();
		if (m_MainMenuBoard != null) {
			NGUITools.SetActive(m_MainMenuBoard, false);
		}
		if (m_HudData != null) {
			NGUITools.SetActive(m_HudData, true);
		}
		if (sCurentLevel != null) {
			// The label shows one less than iCurentLevel; for example, iCurentLevel 2 is shown as
			// 1.
			sCurentLevel.text = (ProFile.str_PlayerData.iCurentLevel - 1).ToString();
		}
		SetSecrets();
		SetGameBarData();
	}
	// ============================
	public void SetResultsPanel() {
		if (m_HudMenuBotton != null) {
			NGUITools.SetActive(m_HudMenuBotton, false);
		}
		// open Results Panel
		if (m_HudResultsPanel != null) {
			NGUITools.SetActive(m_HudResultsPanel, true);
			// ResetResultPanel fills the statistics, adds the play time to the profile and saves
			// it, so each call here writes the profile.
			m_HudResultsPanel.GetComponent<NGUI_MenuResults>().ResetResultPanel();
		}
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
		Debug.Log("SetResultsPanel");
	}
	// ============================
	public void SetDemoModePanel() {
		if (m_HudMenuBotton != null) {
			NGUITools.SetActive(m_HudMenuBotton, false);
		}
		// open Demo Complete panel
		if (m_HudDemoCompletePanel != null) {
			NGUITools.SetActive(m_HudDemoCompletePanel, true);
		}
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
		Debug.Log("SetResultsPanel");
	}
	// ============================
	public void SetHelpful(enum_Helpful en_Helpful) {
		// Tips are skipped when isHelpful is off. Otherwise NGUI_Helpful returns 1 only for a tip
		// this player has not seen, and only then is the panel shown and the game paused.
		if (GameParameter.instace.isHelpful) {
			m_HudHelpfulPanel.GetComponent<NGUI_Helpful>().en_Helpful = en_Helpful;
			int rezult = m_HudHelpfulPanel.GetComponent<NGUI_Helpful>().SetHelpful();
			if (rezult == 1) {
				NGUITools.SetActive(m_HudHelpfulPanel, true);
				NGUITools.SetActive(m_HudMenuBotton, false);
				GameParameter.instace.Pause(true);
				Time.timeScale = 0f;
			}
		}
	}
	public void ScreenFadeOut() {
		m_ScreenFader.GetComponent<NGUI_ScreenFader>().SetFadeOut();
	}
	public void ScreenFadeIn() {
		m_ScreenFader.GetComponent<NGUI_ScreenFader>().SetFadeIn();
	}
	// ============================
	public void InGameMenuPanel() {
		// Button-driven twin of the Escape toggle; it also swaps the menu button's visibility but
		// leaves the cursor unchanged.
		if (GameParameter.instace.pause) {  
			if (NGUITools.GetActive (m_HudInGameMenu)) {
				NGUITools.SetActive (m_HudInGameMenu, false);
				NGUITools.SetActive (m_HudMenuBotton, true);
				GameParameter.instace.pause = false;
				Time.timeScale = 1f;
			}
		} else {
			NGUITools.SetActive(m_HudInGameMenu, true);
			NGUITools.SetActive(m_HudMenuBotton, false);
			GameParameter.instace.pause = true;
			Time.timeScale = 0f;
		}
	}
	// Aim sprite
	// a_Cross,a_Round,a_TargetSquare,a_X
	public void SetAimSprite(enumAimSprite en_AimSprite) {
		// The enum value is used as an array index: a value of 2 shows m_AimSprite[2] and hides
		// the rest, and a value outside the array hides every sprite.
		int i = (int)en_AimSprite;
		for (int n = m_AimSprite.Length, k = 0; k < n; k++) {
			if (i == k) {
				NGUITools.SetActive(m_AimSprite[k], true);
			} else {
				m_AimSprite[k].SetActive(false);
			}
		}
	}
	// ============================
	// Set Pop up text
	public void SetPopUpText(enumPopUpText en_PopUpText, bool b_Use_Delay, float f_DelayTime) {
		Debug.Log("SetPopUpText");
		// Any running countdown is cancelled and the previous text hidden first; PopUpPanel then
		// points at the newly shown text, so the next call hides it.
		b_UsePopUpText_Delay = false;
		if (PopUpPanel != null) {
			NGUITools.SetActive(PopUpPanel, false);
			if (en_PopUpText != enumPopUpText.TEXT_NONE) {
				int i = (int)en_PopUpText;
				// An index past the array shows nothing, but the delay below is still armed.
				if (i < m_PopUpText.Length) {
					PopUpPanel = m_PopUpText[i];
					TweenAlpha tween = UITweener.Begin<TweenAlpha> (PopUpPanel, 0.5f, 1);
					tween.value = 1f;
					tween.from = 1f;
					tween.to = 0f;
					NGUITools.SetActive(PopUpPanel, true);
				}
				b_UsePopUpText_Delay = b_Use_Delay;
				f_PopUpTextTime = f_DelayTime;
			}
		}
	}
	// Set Interact text
	public void SetInteractPanel(bool b_CurentState) {
		if (InteractPanel != null) {
			NGUITools.SetActive(InteractPanel, b_CurentState);
		}
	}
	// ============================
	// Set Secret
	public void SetSecrets() {
		t_TotalSecret.text = GameParameter.instace.iTotallSecrets.ToString();
		t_CurentSecret.text = GameParameter.instace.iFoundSecrets.ToString();
	}
}
