/*
 * J5, moving between menu panels: open buttons remember the first- and second-level parents and
 * close buttons reopen them one level a click, the second level first; the close-all button hides
 * the shown in-game menu panels; the help panel's quick start opens its panels and starts play.
 */
using UnityEngine;
using Xunit;

public class J05_PanelTests : MenuScene
{
    [Fact]
    public void J5_PanelsOpenAndCloseAndReopenTheirParentsOneLevelAClick()
    {
        GameRoot game = StartGame();
        Transform ui = game.bar.transform.parent;
        GameObject menu = GameScenes.Make("Menu", ui), options = GameScenes.Make("Options", ui, false), video = GameScenes.Make("Video", ui, false);
        NGUI_OpenPanel toOptions = Open(menu.transform, options, menu, 1, enumOpenPanel.PANEL_SELECT_OPTIONS);
        NGUI_OpenPanel toVideo = Open(options.transform, video, options, 2, enumOpenPanel.PANEL_SELECT_OPTIONS);
        NGUI_ClosePanel closeVideo = Build<NGUI_ClosePanel>(video.transform, c => c.ClosePanel = video);
        NGUI_ClosePanel closeOptions = Build<NGUI_ClosePanel>(options.transform, c => c.ClosePanel = options);
        string Shown() => $"{menu.activeSelf} {options.activeSelf} {video.activeSelf}";

        Click(toOptions);
        Assert.Equal("False True False", Shown());
        Click(toVideo);
        Assert.Equal("False False True", Shown());
        Click(closeVideo);
        Assert.Equal("False True False", Shown());
        Click(closeOptions);
        Assert.Equal("True False False", Shown());

        // close all: the shown InGameMenu panels go, the chosen panel opens
        GameObject tagged = GameScenes.Make("Tagged", ui);
        tagged.tag = "InGameMenu";
        game.bar.m_HudInGameMenu.SetActive(true);
        Click(Build<NGUI_CloseAllPanel>(menu.transform, c => c.OpenMenuPanel_01 = options));
        Assert.False(tagged.activeSelf || game.bar.m_HudInGameMenu.activeSelf);
        Assert.True(options.activeSelf && menu.activeSelf);

        // the help panel's quick start
        Cursor.visible = true;
        Click(Build<NGUI_CloseHelp>(options.transform, c => { c.CloseMenuPanel = options; c.OpenMenuPanel_1 = game.bar.m_HudData; }));
        Assert.False(options.activeSelf);
        Assert.True(game.bar.m_HudData.activeSelf);
        Assert.True(game.parameter.isPlaying);
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
    }
}
