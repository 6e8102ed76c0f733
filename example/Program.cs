/*
 * The start: builds the persistent root, loads scene 1 (the main menu), runs the stand-in's loop
 * until the fade-out has ended, and prints the panels that are showing and the labels' texts.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Debug.Quiet = true;
        Engine.SceneBuilder = index => { if (index == 1) GameScenes.BuildMainMenu(); };
        GameRoot game = GameScenes.BuildRoot();
        SceneManager.LoadScene(1);
        Engine.Frame();
        do Engine.Frame(); while (game.fader.m_FadeOut.activeSelf);

        Console.WriteLine("Showing:");
        foreach (Transform panel in game.bar.transform.parent)
            if (panel.gameObject.activeSelf) Console.WriteLine("  " + panel.name);
        Console.WriteLine("Labels:");
        foreach (UILabel label in game.root.GetComponentsInChildren<UILabel>())
            if (label.text != "") Console.WriteLine("  " + label.name + ": " + label.text);
    }
}
