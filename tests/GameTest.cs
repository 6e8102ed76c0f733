/*
 * What every test starts from: a fresh engine, a fresh ApplicationData folder for the profile,
 * the game's static state cleared as on a new start of the program, and the player's hands: a
 * click on a button, text typed into an input, a key pressed for a frame.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string profileDir;

    protected GameTest()
    {
        Debug.Quiet = true;
        Engine.Reset();
        profileDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(profileDir);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", profileDir);
        PlayerPrefs.Reload();
        NGUITools.soundVolume = 1f;
        QualitySettings.antiAliasing = 0;
        Screen.SetResolution(1920, 1080, true);
        foreach (Type t in typeof(GameParameter).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition) f.SetValue(null, null);
        StartProFile();
    }

    /// <summary>ProFile's static constructor again, as a new start of the program runs it.</summary>
    protected static unsafe void StartProFile()
    {
        ((delegate*<void>)typeof(ProFile).TypeInitializer.MethodHandle.GetFunctionPointer())();
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(profileDir, true);
    }

    protected string ProfilePath => ProFile.sCurentDirectory + "/ProFile.dat";

    /// <summary>A click reaches the button as OnClick, unless the button is disabled.</summary>
    protected static void Click(Component button)
    {
        UIButton b = button.GetComponent<UIButton>();
        if (b == null || b.isEnabled) button.gameObject.SendMessage("OnClick");
        Engine.Frame();
    }

    /// <summary>The key is held for one frame and then let go.</summary>
    protected static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Engine.Frame();
        Input.SetKey(key, false);
        Engine.Frame();
    }

    /// <summary>The persistent root, then scene 1, run until the fade-out has ended.</summary>
    protected static GameRoot StartGame()
    {
        Engine.SceneBuilder = index => { if (index == 1) GameScenes.BuildMainMenu(); };
        GameRoot game = GameScenes.BuildRoot();
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        Engine.Run(1.2f);
        return game;
    }
}
