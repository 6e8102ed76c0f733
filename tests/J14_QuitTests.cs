/*
 * J14, the quit button ends the application and a link label opens its address.
 */
using UnityEngine;
using Xunit;

public class J14_QuitTests : MenuScene
{
    [Fact]
    public void J14_QuitButtonQuitsAndLinkOpensItsAddress()
    {
        GameRoot game = StartGame();
        Click(Build<NGUI_OpenUrl>(game.bar.transform, u => u.sUrlAdress = "https://example.org/j14"));
        Assert.Equal("https://example.org/j14", Application.OpenedUrls[^1]);
        Assert.False(Engine.QuitRequested);
        Click(Build<NGUI_ApplicationQuit>(game.bar.transform, q => { }));
        Assert.True(Engine.QuitRequested);
    }
}
