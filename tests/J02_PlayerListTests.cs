/*
 * J2 to J4, the player list on the main menu: a typed name becomes the current, saved player (not
 * a blank one, and none when all eight slots are used), a click on a row switches players, and the
 * list's buttons delete a player after a confirmation or ask for a new name.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static enumEditPlayerList;

/// <summary>
/// Menu-scene tests of the player list, each building its panel buttons by hand and reloading the
/// profile file afterwards, so every final check is on what was written to disk rather than on
/// memory.
/// </summary>
public class J02_PlayerListTests : MenuScene
{
    /// <summary>
    /// Adds a player-list button of the given kind under the panel and points it at the game's
    /// select-players component, so the delete, confirm, return and new buttons share one list.
    /// </summary>
    static NGUI_EditPlayerList Edit(GameRoot game, GameObject panel, enumEditPlayerList type)
        => Build<NGUI_EditPlayerList>(panel.transform, b => { b.m_SelectPlayerName = game.select; b.en_EditPlayerList = type; });

    [Fact]
    public void J2_TypedNameBecomesTheCurrentSavedPlayer()
    {
        GameRoot game = StartGame();
        game.nameInput.value = "Ann";
        Click(game.enterName);

        Assert.True(game.bar.m_MainMenuBoard.activeSelf);
        Assert.False(game.bar.m_EnterNewName.activeSelf);
        Assert.Equal("Ann", game.bar.sPlayer_Name.text);
        // The first row of the list carries the new name, and the second row stays hidden because
        // only one slot is in use.
        Assert.Equal("Ann", Row(game, 0).uiLabel_Name.text);
        Assert.False(Row(game, 1).gameObject.activeSelf);
        // The input box is emptied after a name is taken, so the next new player starts from a
        // blank field.
        Assert.Equal("", game.nameInput.value);
        // Reloads the profile from the file, so the next asserts prove the player was saved and
        // not only set in memory.
        StartProFile();
        Assert.Equal(1, ProFile.str_ProFileData.iUseCurentProfile);
        Assert.Equal(("Ann", 1), (ProFile.str_PlayerData.sPlayerName, ProFile.str_PlayerData.iUseCurentSlot));
    }

    [Fact]
    public void J2_BlankNameChangesNothing()
    {
        GameRoot game = StartGame();
        // A name of spaces only counts as blank: the enter-name panel stays up and neither the
        // profile flag nor the slot flag is set in the file.
        game.nameInput.value = "   ";
        game.nameInput.Submit();
        Engine.Frame();

        Assert.True(game.bar.m_EnterNewName.activeSelf);
        StartProFile();
        Assert.Equal(0, ProFile.str_ProFileData.iUseCurentProfile);
        Assert.Equal(0, ProFile.str_PlayerData.iUseCurentSlot);
    }

    [Fact]
    public void J2_NewNameTakesTheFirstFreeSlotAndNoneWhenAllEightAreUsed()
    {
        // Seven names with null in the second place leave slot 1 as the only free slot.
        Players("A", null, "C", "D", "E", "F", "G", "H");
        GameRoot game = StartGame();
        NGUI_EditPlayerList add = Edit(game, game.select.m_SelectName, NEW);
        // The first pass fills slot 1 with B; the second finds all eight slots used, so Z is
        // dropped and B stays current.
        foreach (string name in new[] { "B", "Z" })
        {
            Click(add);
            game.nameInput.value = name;
            game.nameInput.Submit();
            Engine.Frame();
        }

        Assert.True(game.bar.m_MainMenuBoard.activeSelf);
        Assert.Equal("B", game.select.sPlaer_Name.text);
        // Rows read in slot order, so B lands between A and C, and Z appears nowhere.
        Assert.Equal("ABCDEFGH", string.Concat(game.select.m_PlayerList.Select(r => r.GetComponent<NGUI_SelectPlayer>().uiLabel_Name.text)));
        StartProFile();
        // The current player index is slot 1, the slot B took.
        Assert.Equal(1, ProFile.str_ProFileData.iCurentPlayer);
        Assert.DoesNotContain(ProFile.str_ProFileData.strPlayerData, p => p.sPlayerName == "Z");
    }

    [Fact]
    public void J3_ClickOnAnotherRowSwitchesPlayer()
    {
        Players("Ann", "Bob");
        // Bob is given difficulty 0 so that starting the game below shows his setting and not the
        // default.
        ProFile.str_ProFileData.strPlayerData[1].iDifficult = 0;
        GameRoot game = StartGame();
        Click(Row(game, 1));

        Assert.Equal("Bob", game.select.sPlaer_Name.text);
        // The current player's row is disabled and the other row is enabled again, so the current
        // player can't be clicked a second time.
        Assert.False(Row(game, 1).GetComponent<UIButton>().isEnabled);
        Assert.True(Row(game, 0).GetComponent<UIButton>().isEnabled);
        // the game starts at Bob's difficulty, easy
        Click(Open(game.bar.transform, null, null, 0, enumOpenPanel.PANEL_START_GAME));
        // Difficulty 0 gives a life factor of 0.8 and a damage factor of 1.5, the same pair the
        // options test expects for Easy.
        Assert.Equal((0.8f, 1.5f), (game.parameter.fAdjustment_Life, game.parameter.fAdjustment_Damage));
        StartProFile();
        Assert.Equal("Bob", ProFile.str_PlayerData.sPlayerName);
    }

    [Fact]
    public void J4_DeleteAsksWithTheNameThenResetsTheSlotAndKeepsTheOther()
    {
        Players("Ann", "Bob");
        GameRoot game = StartGame();
        // The confirmation panel gets a name label plus return and confirm buttons; delete and new
        // sit on the list panel.
        GameObject list = game.select.m_SelectName, confirm = game.select.m_ConfirmedDelete;
        UILabel name = GameScenes.Label("DeleteName", confirm.transform);
        confirm.AddComponent<NGUI_SetDeleteName>().uiLabel_Name = name;
        NGUI_EditPlayerList delete = Edit(game, list, DELETE), add = Edit(game, list, NEW);
        NGUI_EditPlayerList back = Edit(game, confirm, RETURN), ok = Edit(game, confirm, CONFIRM);

        Click(delete);
        Assert.True(confirm.activeSelf);
        // The confirmation names the current player, Ann, before anything is removed.
        Assert.Equal("Ann", name.text);
        // Return goes back to the list without deleting, so Ann is still current.
        Click(back);
        Assert.True(list.activeSelf);
        Assert.Equal("Ann", game.select.sPlaer_Name.text);
        Click(delete);
        Click(ok);
        // Confirming deletes Ann, Bob becomes current, and the second row hides because one player
        // is left.
        Assert.Equal("Bob", game.select.sPlaer_Name.text);
        Assert.False(Row(game, 1).gameObject.activeSelf);
        // the select-characters panel closes and saves the player that is now current
        Click(Change(game.select.transform, confirm, list, NGUI_ChangePanel.enumChangeAddOption.SET_ClOSE_SELECT_CHARACTERS));
        Click(add);
        Assert.True(game.bar.m_EnterNewName.activeSelf);
        Assert.False(list.activeSelf);

        StartProFile();
        // Ann's slot 0 is marked unused in the file while Bob's slot stays in use and current.
        Assert.Equal(0, ProFile.str_ProFileData.strPlayerData[0].iUseCurentSlot);
        Assert.Equal(("Bob", 1), (ProFile.str_PlayerData.sPlayerName, ProFile.str_PlayerData.iUseCurentSlot));
    }
}
