/*
 * What the menu tests (jobs 2 to 14) share: players that an earlier run saved in the profile, and
 * the buttons, widgets and options panel that StartGame's root lacks, built as the scene holds
 * them: inactive, fields set as the inspector would, widgets wired to their handlers, activated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class MenuScene : GameTest
{
    protected NGUI_OpenPanel optionsOpen;
    protected NGUI_ClosePanel optionsClose;

    /// <summary>Players saved by an earlier run in slots 0, 1, ... (null leaves a slot free), slot 0 current.</summary>
    protected static void Players(params string[] names)
    {
        for (int i = 0; i < names.Length; i++)
            if (names[i] != null)
            {
                ProFile.str_ProFileData.strPlayerData[i].sPlayerName = names[i];
                ProFile.str_ProFileData.strPlayerData[i].iUseCurentSlot = 1;
            }
        ProFile.str_ProFileData.iUseCurentProfile = 1;
        ProFile.SaveProFile();
        StartProFile();
    }

    protected static T Build<T>(Transform parent, Action<T> set) where T : Component
    {
        T c = GameScenes.Add<T>(typeof(T).Name, parent, false);
        set(c);
        c.gameObject.SetActive(true);
        return c;
    }

    protected static NGUI_OpenPanel Open(Transform parent, GameObject open, GameObject close, int memory, enumOpenPanel type)
        => Build<NGUI_OpenPanel>(parent, b => { b.OpenPanel = open; b.ClosePanel_1 = close; b.iMemoryPanel = memory; b.en_OpenPanelType = type; });

    protected static NGUI_ChangePanel Change(Transform parent, GameObject close, GameObject open, NGUI_ChangePanel.enumChangeAddOption option)
        => Build<NGUI_ChangePanel>(parent, b => { b.ClosePanel = close; b.OpenPanel = open; b.en_ChangeAddOption = option; });

    protected static NGUI_SelectPlayer Row(GameRoot game, int i) => game.select.m_PlayerList[i].GetComponent<NGUI_SelectPlayer>();

    /// <summary>The options panel, closed, with the button that opens it and its own close button.</summary>
    protected GameObject Options()
    {
        Transform ui = GameBarManager.instance.transform.parent;
        GameObject panel = GameScenes.Make("Options", ui, false);
        optionsOpen = Open(ui, panel, null, 0, enumOpenPanel.PANEL_SELECT_OPTIONS);
        optionsClose = Build<NGUI_ClosePanel>(panel.transform, c => c.ClosePanel = panel);
        return panel;
    }

    /// <summary>A widget W on the panel with its handler H beside it, wired to the widget's onChange.</summary>
    protected static H Widget<W, H>(GameObject panel, Func<H, Action> handler) where W : Component where H : Component
    {
        GameObject go = GameScenes.Make(typeof(H).Name, panel.transform, false);
        W widget = go.AddComponent<W>();
        H h = go.AddComponent<H>();
        ((List<EventDelegate>)typeof(W).GetField("onChange").GetValue(widget)).Add(new EventDelegate(handler(h)));
        go.SetActive(true);
        return h;
    }
}
