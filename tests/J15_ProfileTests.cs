/*
 * J15, keep the profile: the binary file and the PlayerPrefs keys round-trip what ProFile says
 * they hold, a file cut short gives what it holds, and the working copy of the current slot moves
 * as its comments say.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Profile tests: each writes through ProFile, then StartProFile or a PlayerPrefs load reads it
/// back, and the asserts compare what returns.
/// </summary>
public class J15_ProfileTests : GameTest
{
    [Fact]
    public void J15_TheFileRoundTripsTheOptionsAndAllEightSlots()
    {
        ProFile.str_ProFileData.OPTONS_dSoundVol = 0.25;
        ProFile.str_ProFileData.OPTONS_Sensitivity = 30;
        ProFile.str_ProFileData.iCurentPlayer = 5;
        // A name with a non-ASCII letter and extra length checks that strings keep their text in
        // the file.
        ProFile.str_ProFileData.strPlayerData[5].sPlayerName = "Zoë the long-named";
        ProFile.str_ProFileData.strPlayerData[5].fTimeTotal = 1234.5678;
        // Slot 7 is a slot that isn't current, so the file has to carry every slot and not only
        // the working copy.
        ProFile.str_ProFileData.strPlayerData[7].iAmmo_19 = 42;
        ProFile.SaveProFile();

        StartProFile();

        Assert.Equal(0.25, ProFile.str_ProFileData.OPTONS_dSoundVol);
        Assert.Equal(30, ProFile.str_ProFileData.OPTONS_Sensitivity);
        // Because the current player is 5, the working copy after the reload is slot 5 with its
        // name and time.
        Assert.Equal("Zoë the long-named", ProFile.str_PlayerData.sPlayerName);
        Assert.Equal(1234.5678, ProFile.str_PlayerData.fTimeTotal);
        Assert.Equal(42, ProFile.str_ProFileData.strPlayerData[7].iAmmo_19);
        // A slot nobody touched reads back with its default name.
        Assert.Equal("Player_6", ProFile.str_ProFileData.strPlayerData[6].sPlayerName);
    }

    [Fact]
    public void J15_AFileCutShortKeepsWhatItHolds()
    {
        ProFile.str_ProFileData.OPTONS_dSoundVol = 0.25;
        ProFile.str_ProFileData.strPlayerData[0].sPlayerName = "Ann";
        ProFile.SaveProFile();
        // Cuts the file to 1000 bytes, less than the 2272 written on a first run.
        using (FileStream file = File.Open(ProfilePath, FileMode.Open)) file.SetLength(1000);

        StartProFile();

        // Options and slot 0 lie within the bytes kept, so they read back, while slot 7 falls back
        // to its default.
        Assert.Equal(0.25, ProFile.str_ProFileData.OPTONS_dSoundVol);
        Assert.Equal("Ann", ProFile.str_PlayerData.sPlayerName);
        Assert.Equal("Player_7", ProFile.str_ProFileData.strPlayerData[7].sPlayerName);
    }

    [Fact]
    public void J15_TheWorkingCopyMovesOnlyWhenAsked()
    {
        ProFile.str_ProFileData.iCurentPlayer = 2;
        ProFile.LoadCurentPlayer();
        ProFile.str_PlayerData.iCurentLevel = 4;
        // Editing the working copy doesn't touch slot 2 until SaveCurentPlayer copies it back.
        Assert.Equal(2, ProFile.str_ProFileData.strPlayerData[2].iCurentLevel);
        ProFile.SaveCurentPlayer();
        Assert.Equal(4, ProFile.str_ProFileData.strPlayerData[2].iCurentLevel);

        // A reset puts slot 0's defaults, name included, into the current slot, not the copy.
        ProFile.ResetProFile();
        // The reset writes slot 0's defaults into slot 2, name included, and leaves the working
        // copy at 4 until LoadCurentPlayer is called again.
        Assert.Equal("Player_0", ProFile.str_ProFileData.strPlayerData[2].sPlayerName);
        Assert.Equal(2, ProFile.str_ProFileData.strPlayerData[2].iCurentLevel);
        Assert.Equal(4, ProFile.str_PlayerData.iCurentLevel);
        ProFile.LoadCurentPlayer();
        Assert.Equal("Player_0", ProFile.str_PlayerData.sPlayerName);
    }

    [Fact]
    public void J15_PlayerPrefsRoundTripTheOptionsAndSlotZero()
    {
        // Loads from the keys first, so the edits below start from what the keys hold.
        ProFile.PleyrPref_LoadProFile();
        ProFile.str_ProFileData.OPTONS_iAntiAliasing = 4;
        ProFile.str_ProFileData.OPTONS_dMusicVol = 0.75;
        ProFile.str_ProFileData.strPlayerData[0].sPlayerName = "Bea";
        ProFile.str_ProFileData.strPlayerData[0].iGameFail = 3;
        // Slot 1 is changed but only options and slot 0 are stored as keys, so it comes back as
        // Player_1.
        ProFile.str_ProFileData.strPlayerData[1].sPlayerName = "Not kept";
        ProFile.PleyrPref_SaveProFile();
        // Reload drops the cached keys and StartProFile restarts the in-memory profile, so the
        // asserted values can only come from the key load that follows.
        PlayerPrefs.Reload();
        StartProFile();
        ProFile.PleyrPref_LoadProFile();

        Assert.Equal(4, ProFile.str_ProFileData.OPTONS_iAntiAliasing);
        Assert.Equal(0.75, ProFile.str_ProFileData.OPTONS_dMusicVol);
        Assert.Equal("Bea", ProFile.str_ProFileData.strPlayerData[0].sPlayerName);
        Assert.Equal(3, ProFile.str_ProFileData.strPlayerData[0].iGameFail);
        Assert.Equal("Player_1", ProFile.str_ProFileData.strPlayerData[1].sPlayerName);
    }
}
