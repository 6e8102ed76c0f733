/*
 * J9, help: the show-help toggle sets help for the player and the game and is saved; the help
 * panel shows one page at a time with previous and next hidden at the ends; a tip opens its panel
 * and pauses play only the first time for the player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Help tests: the show-help toggle on the options panel, the paged help panel and its buttons, and
/// the tips panel with its pause.
/// </summary>
public class J09_HelpTests : MenuScene
{
    [Fact]
    public void J9_ShowHelpToggleSetsHelpAndIsSaved()
    {
        GameRoot game = StartGame();
        GameObject options = Options();
        NGUI_Togle toggle = Widget<UIToggle, NGUI_Togle>(options, h => h.OnValueChange);
        // The generic toggle handler acts as the show-help switch only because this type is set.
        toggle.en_ToggleType = enumToggleType.SHOW_HELP;
        UIToggle help = toggle.GetComponent<UIToggle>();
        Click(optionsOpen);
        // Help starts on because the profile default shows it.
        Assert.True(help.value);

        help.value = false;
        // Switching help off clears the game flag at once, and closing the panel saves 0 for the
        // player.
        Assert.False(game.parameter.isHelpful);
        Click(optionsClose);
        StartProFile();
        Assert.Equal(0, ProFile.str_PlayerData.iShowHelp);
    }

    [Fact]
    public void J9_HelpShowsOnePageWithoutPreviousOnTheFirstOrNextOnTheLast()
    {
        StartGame();
        // The help panel is made inactive so that its pages and buttons are set before it first
        // activates.
        NGUI_Help help = GameScenes.Add<NGUI_Help>("Help", GameBarManager.instance.transform, false);
        help.PageList = new[] { 0, 1, 2 }.Select(i => GameScenes.Make("Page" + i, help.transform)).ToArray();
        NGUI_HelpControl back = Build<NGUI_HelpControl>(help.transform, c => c.m_NGUI_Help = help);
        // The back control keeps a direction of 0 and the next control is given 1.
        NGUI_HelpControl next = Build<NGUI_HelpControl>(help.transform, c => { c.m_NGUI_Help = help; c.iListDirect = 1; });
        help.mButtons = new[] { back.gameObject, next.gameObject };
        help.gameObject.SetActive(true);
        // Reads three page flags then the back and next button flags as digits, e.g. "10001" for
        // page 0 shown with only next visible.
        string Shown() => string.Concat(help.PageList.Concat(help.mButtons).Select(g => g.activeSelf ? 1 : 0));

        Engine.Frame();
        Assert.Equal("10001", Shown());
        Click(next);
        Assert.Equal("01011", Shown());
        Click(next);
        // The extra click on the last page doesn't move past it: page 2 stays shown, back is
        // visible and next is hidden.
        Click(next);
        Assert.Equal("00110", Shown());
        Click(back);
        Assert.Equal("01011", Shown());
        help.gameObject.SetActive(false);
        // Turning the panel off and on returns to page 0.
        help.gameObject.SetActive(true);
        Assert.Equal("10001", Shown());
    }

    [Fact]
    public void J9_TipOpensAndPausesOnlyTheFirstTime()
    {
        GameRoot game = StartGame();
        GameObject panel = game.bar.m_HudHelpfulPanel, parent = panel.GetComponent<NGUI_Helpful>().m_HelpfulParent;
        NGUI_ChangePanel resume = Change(panel.transform, panel, game.bar.m_HudMenuBotton, NGUI_ChangePanel.enumChangeAddOption.SET_GAME_CONTINUE);
        // The in-game menu is set up first, so the menu button exists for the tip to hide.
        game.bar.SetInGameMenu();

        game.bar.SetHelpful(enum_Helpful.HELPFUL_03);
        Engine.Frame();
        Assert.True(panel.activeSelf);
        Assert.False(game.bar.m_HudMenuBotton.activeSelf);
        // Tip 03 opens the prefab named Helpful_2 under the tips parent; the clone suffix is
        // stripped before comparing.
        Assert.Equal("Helpful_2", parent.transform.GetChild(0).name.Replace("(Clone)", ""));
        Assert.True(game.parameter.pause);
        // The tip pauses play and stops time.
        Assert.Equal(0f, Time.timeScale);

        Click(resume);
        // The same tip a second time for this player shows nothing and leaves play running.
        game.bar.SetHelpful(enum_Helpful.HELPFUL_03);
        Engine.Frame();
        Assert.False(panel.activeSelf);
        Assert.False(game.parameter.pause);
        Assert.Equal(1f, Time.timeScale);
    }
}
