/*
 * What the level tests (J16 to J24, J39, J40) start from: the game started with player Ann in slot
 * 0, then a level scene loaded over the root as a level holds it: LevelSettings with its music,
 * ambient and effect sources and level sounds, and the player (tag Player, a capsule on layer 11,
 * input, interaction and ammunition) at (0, 1, 0) facing +z, with the camera object MainCamera.
 * A test adds its own objects through `extra`; the player moves by having its position set between
 * frames, as its controller would move it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class LevelScene : GameTest
{
    protected GameRoot game;
    protected Transform level;
    protected LevelSettings settings;
    protected GameObject player;
    protected Action<Transform> extra;

    /// <summary>The game started, with a player, and scenes above 1 built as levels.</summary>
    protected void Begin()
    {
        ProFile.str_ProFileData.iUseCurentProfile = 1;
        ProFile.str_ProFileData.strPlayerData[0].sPlayerName = "Ann";
        ProFile.str_ProFileData.strPlayerData[0].iUseCurentSlot = 1;
        game = StartGame();
        Engine.SceneBuilder = i => { if (i == 1) GameScenes.BuildMainMenu(); else BuildLevel(i); };
    }

    protected static void Load(int index = 2, float seconds = 1.2f)
    {
        SceneManager.LoadScene(index);
        Engine.Run(seconds);
    }

    protected void Play(int index = 2, float seconds = 1.2f)
    {
        Begin();
        Load(index, seconds);
    }

    protected void Walk(float x, float z, float seconds = 0.1f)
    {
        player.transform.position = new Vector3(x, 1, z);
        Engine.Run(seconds);
    }

    /// <summary>An invisible trigger box of 2 m at (0, 1, z) holding T.</summary>
    protected T Zone<T>(float z) where T : Component
    {
        GameObject go = GameScenes.Make(typeof(T).Name, level);
        go.transform.position = new Vector3(0, 1, z);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>().size = Vector3.one * 2;
        go.GetComponent<BoxCollider>().isTrigger = true;
        return go.AddComponent<T>();
    }

    void BuildLevel(int index)
    {
        GameObject root = GameScenes.Make("Level" + index, null, false);
        level = root.transform;
        settings = root.AddComponent<LevelSettings>();
        settings.f_FarClipPlane = 250f;
        settings.m_LevelMusicSource = GameScenes.Add<AudioSource>("Music", level);
        settings.m_LevelAmbientSource = GameScenes.Add<AudioSource>("Ambient", level);
        settings.m_LevelSoundFxSource = GameScenes.Add<AudioSource>("SoundFx", level);
        settings.SoundClip = new[] { new AudioClip("Creak"), new AudioClip("Wind") };
        player = GameScenes.Make("Player", level);
        player.tag = "Player";
        player.layer = 11;
        player.transform.position = Vector3.up;
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<FPS_PlayerInput>();
        player.AddComponent<PlayerInteract>();
        player.AddComponent<FPS_AmmunitionManager>().m_ShellCatalog = new[] {
            new FPS_AmmunitionManager.ShellSet { i_MaxShellInClip = 10, i_MaxTotalShell = 100 },
            new FPS_AmmunitionManager.ShellSet { i_MaxShellInClip = 1, i_MaxTotalShell = 10 } };
        GameScenes.Add<Camera>("MainCamera", player.transform);
        extra?.Invoke(level);
        root.SetActive(true);
    }
}
