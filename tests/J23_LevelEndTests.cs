/*
 * J23, level end: the player reaches the NextLevelLoader (once), or presses F7 with Return; the
 * results panel shows the level's counts and play time, which is added to the player's total and
 * saved, and a level started again counts its bonuses afresh; on level 3 in demo mode the demo panel shows instead; NGUI_EndUpGame leaves the results.
 * J24, next level: NGUI_NextLevelLoader saves ammunition, life and armour and loads the next level,
 * or, for the demo's and the game's end, returns the player to level 2 in full health.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class J23_LevelEndTests : LevelScene
{
    /// <summary>
    /// Places a NextLevelLoader zone at 10 so that Walk(0, 10) reaches the exit.
    /// </summary>
    void PlayToExit(int index = 2, float seconds = 1.2f)
    {
        extra = l => Zone<NextLevelLoader>(10);
        Play(index, seconds);
    }

    static T Button<T>(GameObject panel) where T : Component => GameScenes.Add<T>("Button", panel.transform);

    [Fact]
    public void J23_ExitShowsResultsAndAddsPlayTimeOnce()
    {
        // The profile already holds one hour, 3600 s, of play.
        ProFile.str_ProFileData.strPlayerData[0].fTimeTotal = 3600;
        PlayToExit(2, 66.7f);
        GameParameter p = game.parameter;
        p.iTotalEnemy = 4; p.iEnemyCounter = 3; p.iTotallBonus = 6; p.iFoundBonus = 5; p.iTotallSecrets = 2; p.iFoundSecrets = 1;
        // Reaching the exit wins the level, stops play and fills the results. The level time of 65
        // s reads 0h:1m:5s, and the total 3600 + 65 = 3665 reads 1h:1m:5s.
        Walk(0, 10);
        NGUI_MenuResults results = game.bar.m_HudResultsPanel.GetComponent<NGUI_MenuResults>();

        Assert.True(p.bGameWin);
        Assert.False(p.isPlaying);
        Assert.True(results.gameObject.activeSelf);
        Assert.Equal("3 4 5 6 1 2 0h:1m:5s 1h:1m:5s", string.Join(" ", results.t_NumEnemy.text, results.t_TotalEnemy.text,
            results.t_NumBonus.text, results.t_TotalBonus.text, results.t_NumSecret.text, results.t_TotalSecret.text,
            results.t_TimeSpent.text, results.t_TimeTotal.text));
        // Leaving and re-entering the exit must not add the time again, so the saved total stays
        // between 3665 and 3666.
        Walk(0, 0);
        Walk(0, 10);
        StartProFile();
        Assert.InRange(ProFile.str_ProFileData.strPlayerData[0].fTimeTotal, 3665, 3666);
    }

    [Fact]
    public void J23_ALevelStartedAgainCountsOnlyItsOwnBonuses()
    {
        // Three ammo pick-ups stand 3 apart along x; only the one at x = 0 is in front of the
        // player.
        extra = l =>
        {
            Zone<NextLevelLoader>(10);
            for (int i = 0; i < 3; i++)
                PlayerScene.PickUp(enumLootType.LOOT_AMMO, p => { p.iNumAmmo = 5; p.transform.position = new Vector3(3 * i, 1, 1.5f); });
        };
        Play();
        // The start-game button restarts the level. After 3 s, E collects one pick-up, and the
        // results read 1 of 3.
        NGUI_OpenPanel start = Button<NGUI_OpenPanel>(game.bar.gameObject);
        start.en_OpenPanelType = enumOpenPanel.PANEL_START_GAME;
        Click(start);
        Engine.Run(3);
        Press(KeyCode.E);
        Walk(0, 10);
        NGUI_MenuResults results = game.bar.m_HudResultsPanel.GetComponent<NGUI_MenuResults>();

        Assert.Equal("1/3", results.t_NumBonus.text + "/" + results.t_TotalBonus.text);
    }

    /// <summary>
    /// Only level 3 together with demo mode shows the demo panel. Level 2 in demo mode, and level 3
    /// outside it, show the results.
    /// </summary>
    [Theory, InlineData(3, true, true), InlineData(2, true, false), InlineData(3, false, false)]
    public void J23_DemoModeOnLevel3ShowsTheDemoPanel(int index, bool demo, bool demoPanel)
    {
        ProFile.str_ProFileData.strPlayerData[0].iCurentLevel = index;
        PlayToExit(index);
        game.parameter.bDemoMode = demo;
        Walk(0, 10);

        Assert.True(game.parameter.bGameWin);
        Assert.Equal(demoPanel, game.bar.m_HudDemoCompletePanel.activeSelf);
        Assert.Equal(!demoPanel, game.bar.m_HudResultsPanel.activeSelf);
    }

    [Fact]
    public void J23_F7WithReturnWinsAndEndButtonLeavesTheResults()
    {
        Play();
        NGUI_EndUpGame end = Button<NGUI_EndUpGame>(game.bar.m_HudResultsPanel);
        end.en_EndUpGame = NGUI_EndUpGame.enumEndUpGame.END_UP_RESULT_PANEL;
        end.CloseMenuPanel_01 = game.bar.m_HudResultsPanel;
        end.OpenMenuPanel_02 = game.bar.m_HudFinPanel;
        end.OpenMenuPanel_03 = game.bar.m_HudMenuBotton;
        // Holding F7 and Return together for one frame wins the level and opens the results.
        Input.SetKey(KeyCode.F7, true);
        Input.SetKey(KeyCode.Return, true);
        Engine.Frame();
        Assert.True(game.parameter.bGameWin);
        Assert.True(game.bar.m_HudResultsPanel.activeSelf);

        // The end button closes the results panel and opens both the end panel and the menu-button
        // panel.
        Click(end);
        Assert.False(game.bar.m_HudResultsPanel.activeSelf);
        Assert.True(game.bar.m_HudFinPanel.activeSelf);
        Assert.True(game.bar.m_HudMenuBotton.activeSelf);
    }

    [Fact]
    public void J24_NextLevelSavesAmmunitionLifeAndArmourAndLoadsIt()
    {
        PlayToExit();
        // The button closes the results at once. 1.2 s later the level played at build index 2 has
        // been replaced by index 3, while the HUD's level label reads "2".
        NGUI_NextLevelLoader next = Button<NGUI_NextLevelLoader>(game.bar.m_HudResultsPanel);
        next.ClosePanel_1 = game.bar.m_HudResultsPanel;
        FPS_AmmunitionManager.instace.m_ShellCatalog[0].i_TotalShell = 37;
        FPS_AmmunitionManager.instace.m_ShellCatalog[1].i_TotalShell = 3;
        FPS_AmmunitionManager.instace.AddEquipment(enum_Equipment.EQUIPMENT_ARMOUR);
        game.parameter.iLifePoint = 80;
        Walk(0, 10);
        Click(next);
        Assert.False(game.bar.m_HudResultsPanel.activeSelf);
        Engine.Run(1.2f);

        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("2", game.bar.sCurentLevel.text);
        Assert.Equal("80", game.bar.t_CurentLife.text);
        StartProFile();
        structPlayerData saved = ProFile.str_ProFileData.strPlayerData[0];
        // The profile saves level 3, life 80, armour 25 from the single armour equipment, and
        // reserves of 37 and 3 for the first two shell types.
        Assert.Equal(new[] { 3, 80, 25, 37, 3 }, new[] { saved.iCurentLevel, saved.iCurentLife, saved.i_Armour, saved.iAmmo_00, saved.iAmmo_01 });
    }

    [Theory, InlineData(NGUI_NextLevelLoader.enum_NextLevelMode.DEMO_COMPLITE), InlineData(NGUI_NextLevelLoader.enum_NextLevelMode.GEME_END)]
    public void J24_DemoAndGameEndReturnToLevel2InFullHealth(NGUI_NextLevelLoader.enum_NextLevelMode mode)
    {
        ProFile.str_ProFileData.strPlayerData[0].iCurentLevel = 3;
        // These settings flags make the level use its end panel rather than the level HUD.
        extra = l => { settings.b_SetLevelGUI = false; settings.b_SetFinGUI = true; };
        Play(3);
        NGUI_NextLevelLoader end = Button<NGUI_NextLevelLoader>(game.bar.m_HudFinPanel);
        end.en_NextLevelMode = mode;
        end.ClosePanel_1 = game.bar.m_HudFinPanel;
        game.parameter.iLifePoint = 40;
        Click(end);
        Engine.Run(1.2f);

        // Either mode loads build index 1 with the main menu board. It saves level 2 with life and
        // armour back at 100, despite the 40 life before.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(game.bar.m_MainMenuBoard.activeSelf);
        StartProFile();
        structPlayerData saved = ProFile.str_ProFileData.strPlayerData[0];
        Assert.Equal(new[] { 2, 100, 100 }, new[] { saved.iCurentLevel, saved.iCurentLife, saved.i_Armour });
    }
}
