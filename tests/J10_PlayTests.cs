/*
 * J10 to J13, into play and out of it: tap-to-play opens the intro (music stopped) on level 0, else
 * the menu roots with play started; start game reloads the player and loads its level after the
 * fade; Escape, the in-game menu and the pause buttons pause and resume together, but Escape does
 * not lift a tip's pause; the main-menu button loads scene 1 without reloading the player, and the
 * end-of-game button resets the game and swaps its panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static NGUI_ChangePanel.enumChangeAddOption;

/// <summary>
/// Tests that move between menu and play: tap-to-play, start game, pausing through Escape, the
/// in-game menu and its buttons, tips, and the main-menu and end-of-game buttons.
/// </summary>
public class J10_PlayTests : MenuScene
{
    /// <summary>
    /// Level 0 takes the intro path and level 2 the menu-and-play path.
    /// </summary>
    [Theory, InlineData(0), InlineData(2)]
    public void J10_TapToPlayOpensTheIntroOnLevelZeroElseTheMenuAndPlay(int level)
    {
        Players("Ann");
        // The level is set in memory before start, so the profile the game reads has it.
        ProFile.str_ProFileData.strPlayerData[0].iCurentLevel = level;
        GameRoot game = StartGame();
        LevelMusic music = GameScenes.Add<LevelMusic>("Music", null, false);
        AudioSource source = music.gameObject.AddComponent<AudioSource>();
        source.clip = new AudioClip("menu", 60f);
        // The music object is switched on only after its source and clip are in place.
        music.gameObject.SetActive(true);
        Transform ui = game.bar.transform.parent;
        GameObject start = GameScenes.Make("Start", ui), intro = GameScenes.Make("Intro", ui, false);
        GameObject menu1 = GameScenes.Make("Menu1", ui, false), menu2 = GameScenes.Make("Menu2", ui, false);
        NGUI_TapToPlay tap = Build<NGUI_TapToPlay>(start.transform, t => { t.CloseMenuPanel = start; t.IntroMenuPanel = intro; t.OpenMenuPanel_1 = menu1; t.OpenMenuPanel_2 = menu2; });
        Engine.Frame();
        // Before the tap the menu music plays at the profile's music volume of 0.3.
        Assert.Equal((true, 0.3f), (source.isPlaying, source.volume));

        Click(tap);
        Assert.False(start.activeSelf);
        // On level 0 only the intro opens, the music stops and play is not started; on other
        // levels both menu roots open, the music keeps playing and play starts.
        Assert.Equal(level == 0, intro.activeSelf);
        Assert.Equal(level != 0, menu1.activeSelf && menu2.activeSelf);
        Assert.Equal(level != 0, source.isPlaying);
        Assert.Equal(level != 0, game.parameter.isPlaying);
        // After the tap the in-memory slot 0 carries the default name, while the reloaded file
        // still gives Ann, so the tap changed memory without saving a name.
        Assert.Equal("Player_0", ProFile.str_ProFileData.strPlayerData[0].sPlayerName);
        StartProFile();
        Assert.Equal("Ann", ProFile.str_PlayerData.sPlayerName);
    }

    [Fact]
    public void J11_StartGameReloadsThePlayerAndLoadsItsLevelAfterTheFade()
    {
        GameRoot game = StartGame();
        // The level, life and a key are set in memory after start so the button's reload of the
        // player can be seen.
        ProFile.str_ProFileData.strPlayerData[0].iCurentLevel = 3;
        ProFile.str_ProFileData.strPlayerData[0].iCurentLife = 70;
        game.parameter.b_KeyList[1] = true;
        int loaded = 0;
        // Records the index of any scene loaded, with 0 meaning none yet.
        Engine.SceneBuilder = i => loaded = i;

        Click(Open(game.bar.transform, null, null, 0, enumOpenPanel.PANEL_START_GAME));
        Assert.Equal(70, game.parameter.iLifePoint);
        // The key list is cleared and life comes from the profile's 70.
        Assert.False(game.parameter.b_KeyList[1]);
        Assert.True(game.fader.m_FadeIn.activeSelf);
        // No scene is loaded while the fade is running at 0.9 seconds; level 3 is loaded by 1.1
        // seconds.
        Engine.Run(0.9f);
        Assert.Equal(0, loaded);
        Engine.Run(0.2f);
        Assert.Equal(3, loaded);
    }

    [Fact]
    public void J12_EscapeMenuAndPauseButtonsPauseAndResumeTogether()
    {
        GameRoot game = StartGame();
        GameObject menu = game.bar.m_HudInGameMenu, button = game.bar.m_HudMenuBotton;
        game.bar.SetInGameMenu();
        game.parameter.isPlaying = true;
        NGUI_OpenPanel resume = Open(menu.transform, null, menu, 0, enumOpenPanel.PANEL_SELECT_AN_PAUSE);
        NGUI_OpenPanel pause = Open(button.transform, menu, null, 0, enumOpenPanel.PANEL_SELECT_PAUSE);
        NGUI_ChangePanel goOn = Change(menu.transform, menu, button, SET_GAME_CONTINUE), stop = Change(button.transform, button, menu, SET_GAME_PAUSE);
        // Paused means the menu is shown, the pause flag is set and time is stopped; not paused
        // means all three are off and time runs at 1.
        void Paused(bool on) => Assert.Equal((on, on, on ? 0f : 1f), (menu.activeSelf, game.parameter.pause, Time.timeScale));

        // Escape toggles the pause and the cursor: free and visible while paused, locked and
        // hidden while playing.
        Press(KeyCode.Escape);
        Paused(true);
        Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
        Press(KeyCode.Escape);
        Paused(false);
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        // Escape pauses and the resume button lifts it again, with the same cursor state as a
        // second Escape.
        Press(KeyCode.Escape);
        Click(resume);
        Paused(false);
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        Click(pause);
        Paused(true);
        Click(goOn);
        Paused(false);
        Click(stop);
        Paused(true);
        // Each call toggles: the first resumes and shows the menu button, the second pauses and
        // hides it.
        game.bar.InGameMenuPanel();
        Paused(false);
        Assert.True(button.activeSelf);
        game.bar.InGameMenuPanel();
        Paused(true);
        Assert.False(button.activeSelf);
    }

    [Fact]
    public void J12_EscapeDoesNotLiftATipsPause()
    {
        GameRoot game = StartGame();
        game.parameter.isPlaying = true;
        // A tip opened during play pauses it; the Escape press that follows neither lifts that
        // pause nor opens the in-game menu.
        game.bar.SetHelpful(enum_Helpful.HELPFUL_01);
        Press(KeyCode.Escape);

        Assert.True(game.parameter.pause);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(game.bar.m_HudHelpfulPanel.activeSelf);
        Assert.False(game.bar.m_HudInGameMenu.activeSelf);
    }

    [Fact]
    public void J13_MainMenuButtonLoadsSceneOneWithoutReloadingThePlayer()
    {
        Players("Ann");
        GameRoot game = StartGame();
        SceneManager.LoadScene(2);
        Engine.Frame();
        game.bar.SetHudData();
        game.parameter.isPlaying = true;
        Press(KeyCode.Escape);
        // A key is set after play starts; because the main-menu button doesn't reload the player,
        // it survives the scene change.
        game.parameter.b_KeyList[0] = true;

        Click(Open(game.bar.m_HudInGameMenu.transform, null, null, 0, enumOpenPanel.PANEL_SET_MAIN_MENU));
        // Play stops at the click, before any scene loads.
        Assert.False(game.parameter.isPlaying);
        // After 1.1 seconds scene 1 is loaded, the main-menu board is shown and play is unpaused
        // with time at 1.
        Engine.Run(1.1f);
        Assert.NotNull(GameObject.Find("MainMenu"));
        Assert.True(game.parameter.b_KeyList[0]);
        Assert.True(game.bar.m_MainMenuBoard.activeSelf);
        Assert.Equal((false, 1f), (game.parameter.pause, Time.timeScale));
    }

    [Fact]
    public void J13_EndUpMainMenuResetsTheGameAndSwapsPanels()
    {
        GameRoot game = StartGame();
        GameObject fin = game.bar.m_HudFinPanel, board = game.bar.m_MainMenuBoard;
        fin.SetActive(true);
        // A failed game with no life and time stopped is the state the end-up button has to reset.
        game.parameter.bGameFail = true;
        game.parameter.iLifePoint = 0;
        Time.timeScale = 0f;

        Click(Build<NGUI_EndUpGame>(fin.transform, e => { e.CloseMenuPanel_01 = fin; e.OpenMenuPanel_01 = board; }));
        Assert.False(fin.activeSelf);
        Assert.True(board.activeSelf);
        Assert.False(game.parameter.bGameFail || game.parameter.isPlaying);
        // The button clears failure and play, restores life to 100 and time to 1, and swaps the
        // final panel for the main-menu board.
        Assert.Equal((100, 1f), (game.parameter.iLifePoint, Time.timeScale));
    }
}
