/*
 * Stand-in for the NGUI interface kit: NGUITools (showing and hiding an object, the interface
 * sound volume) and Localization (the language in use).
 */
using UnityEngine;

public static class NGUITools
{
    /// <summary>The volume of the interface's own sounds, 0 to 1.</summary>
    public static float soundVolume = 1f;

    /// <summary>Activates or deactivates the object; a null object is ignored.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    /// <summary>True when the object exists and is active in the hierarchy.</summary>
    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }
}

public static class Localization
{
    /// <summary>The language in use, such as "EN".</summary>
    public static string language;
}
