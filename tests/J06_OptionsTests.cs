/*
 * J6 to J8, the options panel: the sound, music and sensitivity sliders start at the profile and
 * reach the profile, the game and a level's sources; the full-screen and anti-aliasing toggles and
 * the resolution popup set the screen; the difficulty popup is kept for the player and sets the
 * factors that the player's damage applies. Closing the panel saves the profile.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Options-panel tests: each builds the widgets it needs under the panel, opens it so the widgets
/// take the profile values, changes them, then closes the panel and reloads the file to check what
/// was saved.
/// </summary>
public class J06_OptionsTests : MenuScene
{
    [Fact]
    public void J6_SlidersStartAtTheProfileAndReachTheLevelsSources()
    {
        StartGame();
        AudioSource music = null, ambient = null;
        // The level object is created inactive and switched on only after its clip array and both
        // audio sources are assigned, so whatever it does on activation already sees them; the
        // locals let the test read the sources later.
        Engine.SceneBuilder = i =>
        {
            LevelSettings level = GameScenes.Add<LevelSettings>("Level", null, false);
            level.SoundClip = new AudioClip[0];
            level.m_LevelMusicSource = music = level.gameObject.AddComponent<AudioSource>();
            level.m_LevelAmbientSource = ambient = GameScenes.Add<AudioSource>("Ambient", level.transform);
            level.gameObject.SetActive(true);
        };
        SceneManager.LoadScene(2);
        Engine.Frame();
        GameObject options = Options();
        // Each slider is wired to its options handler through the value-change event, and the
        // slider itself is kept for setting and reading values.
        UISlider sound = Widget<UISlider, NGUI_OptionsSoundVol>(options, h => h.OnValueChange).GetComponent<UISlider>();
        UISlider musicVol = Widget<UISlider, NGUI_OptionsMusicVol>(options, h => h.OnValueChange).GetComponent<UISlider>();
        UISlider look = Widget<UISlider, NGUI_OptionsSensitivity>(options, h => h.OnValueChange).GetComponent<UISlider>();
        Click(optionsOpen);
        // Opening the panel loads the profile's starting values: sound 0.6, music 0.3 and
        // sensitivity 0.5.
        Assert.Equal((0.6f, 0.3f, 0.5f), (sound.value, musicVol.value, look.value));

        sound.value = 0.2f;
        musicVol.value = 0.9f;
        look.value = 0.25f;
        Engine.Frame();
        // The sound slider reaches NGUI's global sound volume.
        Assert.Equal(0.2f, NGUITools.soundVolume);
        // The level's music source follows the music slider (0.9), but its ambient source follows
        // the sound slider (0.2).
        Assert.Equal((0.9f, 0.2f), (music.volume, ambient.volume));
        Click(optionsClose);
        StartProFile();
        // The profile keeps the volumes as the slider values, but a sensitivity slider of 0.25 is
        // saved as 9.0; the fields are cast so the tuple compares like types.
        Assert.Equal((0.2f, 0.9f, 9.0), ((float)ProFile.str_ProFileData.OPTONS_dSoundVol, (float)ProFile.str_ProFileData.OPTONS_dMusicVol, (double)ProFile.str_ProFileData.OPTONS_Sensitivity));
    }

    [Fact]
    public void J7_ScreenModeAntiAliasingAndResolutionFollowTheirWidgets()
    {
        StartGame();
        GameObject options = Options();
        UIToggle full = Widget<UIToggle, NGUI_TogleFullScreen>(options, h => h.OnValueChange).GetComponent<UIToggle>();
        UIToggle smooth = Widget<UIToggle, NGUI_Togle_AntiAliasing>(options, h => h.OnValueChange).GetComponent<UIToggle>();
        NGUI_PopUp_Resolution resolution = Widget<UIPopupList, NGUI_PopUp_Resolution>(options, h => h.OnSelectionChange);
        resolution.l_CurentResolution = GameScenes.Label("Resolution", options.transform);
        UIPopupList popup = resolution.GetComponent<UIPopupList>();
        Click(optionsOpen);
        // Full screen and anti-aliasing both start on, and the popup lists three resolutions.
        Assert.True(full.value && smooth.value);
        Assert.Equal(new[] { "1024x768", "1280x720", "1920x1080" }, popup.items);

        full.value = false;
        // Turning full screen off keeps the 1920x1080 size and only switches to windowed.
        Assert.Equal((1920, 1080, false), (Screen.width, Screen.height, Screen.fullScreen));
        smooth.value = false;
        Assert.Equal(0, QualitySettings.antiAliasing);
        smooth.value = true;
        // Turning anti-aliasing back on restores level 4, the level that is later saved.
        Assert.Equal(4, QualitySettings.antiAliasing);
        popup.value = "1280x720";
        Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
        // Picking 1280x720 resizes the window, keeps it windowed and writes the choice into the
        // label.
        Assert.Equal("1280x720", resolution.l_CurentResolution.text);
        // An empty selection leaves the screen at 1280x720.
        popup.value = "";
        Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
        Click(optionsClose);
        StartProFile();
        Assert.Equal(4, ProFile.str_ProFileData.OPTONS_iAntiAliasing);
    }

    [Fact]
    public void J8_ChosenDifficultyIsKeptAndSetsTheDamageFactors()
    {
        GameRoot game = StartGame();
        GameObject options = Options();
        NGUI_PopUp_Diffficulty difficulty = Widget<UIPopupList, NGUI_PopUp_Diffficulty>(options, h => h.OnSelectionChange);
        UIPopupList popup = difficulty.GetComponent<UIPopupList>();
        // Easy, Normal and Hard fill the popup in that order, so their list positions 0 to 2 are
        // the difficulty values, and each item gets a matching label.
        popup.items.AddRange(new[] { "Easy", "Normal", "Hard" });
        difficulty.L_DeffList = popup.items.ConvertAll(t => GameScenes.Label(t, options.transform, t).gameObject).ToArray();
        difficulty.l_CurentDifficulty = GameScenes.Label("Difficulty", options.transform);
        Click(optionsOpen);
        // The profile's default difficulty of 1 shows as Normal when the panel opens.
        Assert.Equal("Normal", difficulty.l_CurentDifficulty.text);

        popup.value = "Easy";
        Assert.Equal("Easy", difficulty.l_CurentDifficulty.text);
        Click(optionsClose);
        Click(Open(game.bar.transform, null, null, 0, enumOpenPanel.PANEL_START_GAME));
        // Starting the game with Easy chosen sets a life factor of 0.8 and a damage factor of 1.5.
        Assert.Equal((0.8f, 1.5f), (game.parameter.fAdjustment_Life, game.parameter.fAdjustment_Damage));
        PlayerDemage player = GameScenes.Add<PlayerDemage>("Player", null);
        player.Body_FX = player.gameObject.AddComponent<AudioSource>();
        player.BodyHit = new[] { new AudioClip("hit") };
        player.SetDemage(10);
        Engine.Frame();
        // The expected 92 equals 100 − 10 × 0.8, from a full life of 100 after damage of 10.
        Assert.Equal("92", game.bar.t_CurentLife.text);
        StartProFile();
        // Easy is saved for the player as 0, its position in the list.
        Assert.Equal(0, ProFile.str_PlayerData.iDifficult);
    }
}
