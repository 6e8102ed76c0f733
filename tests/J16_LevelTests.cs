/*
 * J16, set up a level: LevelSettings gives the sources the profile's volumes, sets the camera's far
 * clip, sets the HUD, starts play half a second later only with help on, and plays level sounds;
 * its menu and final flags show those panels instead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J16_LevelTests : LevelScene
{
    [Theory, InlineData(1, true), InlineData(0, false)]
    public void J16_LevelStartSetsSoundsCameraHudAndPlay(int help, bool plays)
    {
        ProFile.str_ProFileData.strPlayerData[0].iShowHelp = help;
        Random.InitState(1);
        Begin();
        game.bar.SetAimSprite(enumAimSprite.AIM_HAND);
        Load(2, 0.4f);
        GameBarManager bar = game.bar;

        Assert.Equal(0.3f, settings.m_LevelMusicSource.volume);
        Assert.Equal(0.6f, settings.m_LevelAmbientSource.volume);
        Assert.Equal(0.6f, settings.m_LevelSoundFxSource.volume);
        Assert.Equal(250f, GameObject.Find("MainCamera").GetComponent<Camera>().farClipPlane);
        Assert.True(bar.m_HudData.activeSelf);
        Assert.False(bar.m_MainMenuBoard.activeSelf);
        Assert.Equal(new[] { "1", "0", "0", "100" }, new[] { bar.sCurentLevel, bar.t_TotalSecret, bar.t_CurentSecret, bar.t_CurentLife }.Select(l => l.text));
        Assert.True(bar.m_AimSprite[0].activeSelf);
        Assert.False(bar.m_AimSprite[1].activeSelf);
        Assert.Equal(0f, bar.SplasHit.GetComponent<TweenAlpha>().value);
        Assert.Equal(0f, bar.SplasDead.GetComponent<TweenAlpha>().value);
        Assert.False(game.parameter.isPlaying);
        Engine.Run(0.2f);
        Assert.Equal(plays, game.parameter.isPlaying);

        Engine.Run(8f);
        Assert.Contains(settings.m_LevelSoundFxSource.record, r => settings.SoundClip.Contains(r.clip));
    }

    [Theory, InlineData(true), InlineData(false)]
    public void J16_MenuOrFinalFlagShowsItsPanel(bool menu)
    {
        Play();
        extra = l => { settings.b_SetLevelGUI = false; settings.b_SetMenuGUI = menu; settings.b_SetFinGUI = !menu; };
        Load(3, 0.1f);

        Assert.False(game.bar.m_HudData.activeSelf);
        Assert.Equal(menu, game.bar.m_MainMenuBoard.activeSelf);
        Assert.Equal(!menu, game.bar.m_HudFinPanel.activeSelf);
    }
}
