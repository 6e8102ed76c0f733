/*
 * The engine's part of the start: builds the persistent root and scene 1 (the main menu) from the
 * game's own classes as the scenes would hold them. Each tree is built inactive, its fields set as
 * the inspector would set them and the widgets and tweens wired to their handlers, then activated,
 * which is how saved values reach Awake.
 */
using UnityEngine;

/// <summary>
/// Holds the handles that Program reads once frames have run: the fader's m_FadeOut to know when
/// the fade has ended, the bar's parent to list the panels, and the root to collect every label's
/// text.
/// </summary>
public class GameRoot
{
    public GameObject root;
    public GameParameter parameter;
    public GameBarManager bar;
    public NGUI_ScreenFader fader;
    public SelectPlayerName select;
    public NGUI_EnterNewName enterName;
    public UIInput nameInput;
}

public static class GameScenes
{
    /// <summary>
    /// The active state is set before parenting, so an object made active under an inactive parent
    /// still waits for that parent. SetParent with false keeps the default local position, rotation
    /// and scale, and a null parent leaves the object at the top level.
    /// </summary>
    public static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component
        => Make(name, parent, active).AddComponent<T>();

    public static UILabel Label(string name, Transform parent, string text = "")
    {
        UILabel label = Add<UILabel>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>The objects that live across scenes: game state, HUD and menus, the fader and the player list.</summary>
    public static GameRoot BuildRoot()
    {
        GameRoot g = new GameRoot();
        // The root starts inactive, so no component added below it runs Awake until the root is
        // switched on at the end of this method.
        g.root = Make("GameRoot", null, false);
        g.parameter = g.root.AddComponent<GameParameter>();
        g.parameter.b_KeyList = new bool[4];
        Transform ui = Make("UI Root", g.root.transform).transform;
        // The bar is the UI Root's first child. Program lists the active children of the bar's
        // parent, so every panel made under ui shows up in that list.
        GameBarManager bar = g.bar = Make("GameBar", ui).AddComponent<GameBarManager>();

        bar.m_MainMenuBoard = Make("MainMenuBoard", ui, false);
        bar.sPlayer_Name = Label("PlayerName", bar.m_MainMenuBoard.transform);
        bar.m_EnterNewName = Make("EnterNewName", ui, false);
        bar.m_HudMenuBotton = Make("HudMenuButton", ui, false);
        bar.m_HudInGameMenu = Make("HudInGameMenu", ui, false);
        bar.m_HudInGameMenu.tag = "InGameMenu";
        bar.m_HudData = Make("HudData", ui, false);
        Transform hud = bar.m_HudData.transform;
        bar.sCurentLevel = Label("Level", hud);
        bar.t_NumBullet = Label("NumBullet", hud);
        bar.t_TotalBullet = Label("TotalBullet", hud);
        bar.t_CurentLife = Label("Life", hud);
        bar.t_TotalSecret = Label("TotalSecret", hud);
        bar.t_CurentSecret = Label("FoundSecret", hud);
        bar.m_ShellSprite = new[] { Make("ShellSprite", hud) };
        bar.m_AimSprite = new[] { Make("AimCross", hud), Make("AimHand", hud, false) };
        bar.SplasHit = Make("SplashHit", hud);
        bar.SplasDead = Make("SplashDead", hud);

        NGUI_MenuResults results = Add<NGUI_MenuResults>("HudResultsPanel", ui, false);
        bar.m_HudResultsPanel = results.gameObject;
        // Each label is stored in the public field that has its own name, found by reflection. A
        // name that matches no public instance field makes GetField return null, and SetValue then
        // throws. Because each label is named after its field, Program's label list prints the
        // field names.
        foreach (string n in new[] { "t_NumEnemy", "t_NumBonus", "t_TotalEnemy", "t_TotalBonus", "t_NumSecret", "t_TotalSecret", "t_TimeSpent", "t_TimeTotal" })
            typeof(NGUI_MenuResults).GetField(n).SetValue(results, Label(n, results.transform));
        bar.m_HudDemoCompletePanel = Make("HudDemoCompletePanel", ui, false);
        bar.m_HudFinPanel = Make("HudFinPanel", ui, false);
        NGUI_Helpful helpful = Add<NGUI_Helpful>("HudHelpfulPanel", ui, false);
        helpful.m_HelpfulParent = Make("HelpfulParent", helpful.transform);
        helpful.m_HelpfulPrefab = new GameObject[10];
        // Each of the ten templates is made active at the top level, outside the inactive root,
        // before it is passed to Engine.Prefab.
        for (int i = 0; i < 10; i++) helpful.m_HelpfulPrefab[i] = Engine.Prefab(Make("Helpful_" + i, null));
        bar.m_HudHelpfulPanel = helpful.gameObject;

        Transform popUps = Make("PopUpTexts", ui).transform;
        bar.m_PopUpText = new[] { Make("TextNone", popUps, false), Make("TextSecretPlace", popUps, false), Make("TextPressToGet", popUps, false) };
        // The pop-up panel starts as the first of the three texts.
        bar.PopUpPanel = bar.m_PopUpText[0];
        bar.InteractPanel = Make("InteractPanel", ui, false);

        NGUI_ScreenFader fader = g.fader = Add<NGUI_ScreenFader>("ScreenFader", ui);
        bar.m_ScreenFader = fader.gameObject;
        fader.m_FadeOut = Make("FadeOut", fader.transform, false);
        fader.m_FadeIn = Make("FadeIn", fader.transform, false);
        TweenAlpha fadeOut = fader.m_FadeOut.AddComponent<TweenAlpha>();
        fadeOut.from = 1f; fadeOut.to = 0f; fadeOut.duration = 1f;
        // The tween's onFinished list calls back into the fader. Program keeps running frames
        // while m_FadeOut is active.
        fadeOut.onFinished.Add(new EventDelegate(fader.FadeOutFinished));
        TweenAlpha fadeIn = fader.m_FadeIn.AddComponent<TweenAlpha>();
        fadeIn.from = 0f; fadeIn.to = 1f; fadeIn.duration = 1f;
        fadeIn.onFinished.Add(new EventDelegate(fader.FadeInFinished));

        SelectPlayerName select = g.select = Add<SelectPlayerName>("SelectPlayer", bar.m_MainMenuBoard.transform);
        select.m_SelectName = Make("SelectName", select.transform);
        select.m_ConfirmedDelete = Make("ConfirmedDelete", select.transform, false);
        // The selector and the bar hold the same EnterNewName object, so both act on one panel.
        select.m_EnterNewName = bar.m_EnterNewName;
        select.sPlaer_Name = Label("CurrentPlayer", select.m_SelectName.transform);
        select.m_PlayerList = new GameObject[8];
        // Row i goes into m_PlayerList[i] and has iSlotId i, so a row's slot id always equals its
        // index: 0 to 7 for the eight rows.
        for (int i = 0; i < 8; i++)
        {
            NGUI_SelectPlayer row = Add<NGUI_SelectPlayer>("Row_" + i, select.m_SelectName.transform);
            row.gameObject.AddComponent<UIButton>();
            row.m_SelectPlayerName = select;
            row.iSlotId = i;
            row.uiLabel_Name = Label("Name", row.transform);
            select.m_PlayerList[i] = row.gameObject;
        }

        g.nameInput = Add<UIInput>("NameInput", bar.m_EnterNewName.transform);
        g.nameInput.label = Label("NameLabel", g.nameInput.transform);
        g.enterName = Add<NGUI_EnterNewName>("OkButton", bar.m_EnterNewName.transform);
        // The OK button's label is the input's own label, so both read the same text.
        g.enterName.uiLabel_Name = g.nameInput.label;
        g.enterName.m_UIInput = g.nameInput;
        g.enterName.m_SelectPlayerName = select;
        // Submitting the input runs the OK button's OnSubmit.
        g.nameInput.onSubmit.Add(new EventDelegate(g.enterName.OnSubmit));

        // Switching the root on wakes the components whose parents are all active. Those under
        // panels made inactive, such as MainMenuBoard, stay asleep until their panel is shown.
        g.root.SetActive(true);
        return g;
    }

    /// <summary>Scene 1: the main menu, whose handler shows the board or the name entry.</summary>
    public static void BuildMainMenu()
    {
        // The menu object is made active with no parent, outside the root. Program's SceneBuilder
        // calls this when scene 1 is loaded.
        Make("MainMenu", null).AddComponent<MainMenuHandler>();
    }
}
