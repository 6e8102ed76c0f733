/*
 * J1, start the game: the persistent root and the main menu scene, on a first run and on a run
 * whose profile already holds a player.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class J01_StartTests : GameTest
{
    [Fact]
    public void J1_FirstRunWritesDefaultsAndAsksForAName()
    {
        GameRoot game = StartGame();

        Assert.Equal(2272, new FileInfo(ProfilePath).Length);
        Assert.Same(game.parameter, GameParameter.instace);
        Assert.Equal("EN", Localization.language);
        Assert.Equal(Screen.resolutions, game.parameter.resolutions);
        Assert.Equal(2, QualitySettings.antiAliasing);
        Assert.Equal(1, game.parameter.iDifficulty);
        Assert.True(game.bar.m_EnterNewName.activeSelf);
        Assert.False(game.bar.m_MainMenuBoard.activeSelf);
        Assert.False(game.fader.m_FadeOut.activeSelf);
        Assert.InRange(game.parameter.fSpendTime, 0.9f, 1.2f);

        // The root outlives a scene load, and a later scene's copy of GameParameter removes itself.
        Engine.SceneBuilder = index => GameScenes.Make("Copy", null).AddComponent<GameParameter>();
        SceneManager.LoadScene(1);
        Engine.Run(0.1f);
        Assert.Same(game.parameter, GameParameter.instace);
        Assert.True(game.root);
        Assert.Null(GameObject.Find("Copy"));
    }

    [Fact]
    public void J1_ProfileInUseShowsTheBoardWithThePlayersName()
    {
        ProFile.str_ProFileData.iUseCurentProfile = 1;
        ProFile.str_ProFileData.iCurentPlayer = 3;
        ProFile.str_ProFileData.OPTONS_iAntiAliasing = 4;
        ProFile.str_ProFileData.strPlayerData[3].sPlayerName = "Ann";
        ProFile.str_ProFileData.strPlayerData[3].iUseCurentSlot = 1;
        ProFile.str_ProFileData.strPlayerData[3].iDifficult = 2;
        ProFile.SaveProFile();
        StartProFile();

        GameRoot game = StartGame();

        Assert.True(game.bar.m_MainMenuBoard.activeSelf);
        Assert.False(game.bar.m_EnterNewName.activeSelf);
        Assert.Equal("Ann", game.bar.sPlayer_Name.text);
        Assert.Equal(4, QualitySettings.antiAliasing);
        Assert.Equal(2, game.parameter.iDifficulty);
    }
}
