/*
 * Reads the player's keys and mouse buttons once a frame into flags that the weapon and the
 * interaction scripts read through the static instace. Fire is the left mouse button, aim the right
 * one, reload R and use E. The held flags (bFire, bReload, bZoom, bUse) follow the buttons; the
 * Enable flags and bAbortRelod are raised only by a fresh press and stay up until the reader clears
 * them, so one press acts once.
 */
using UnityEngine;

public class FPS_PlayerInput : MonoBehaviour
{
    /// <summary>
    /// Set by Awake; Fps_Weapon and PlayerInteract read it without a null check.
    /// </summary>
    public static FPS_PlayerInput instace = null;

    /// <summary>
    /// Raised by a fresh press of fire and lowered on release. Fps_Weapon clears it when a reload
    /// starts, and it then stays down until fire is pressed again.
    /// </summary>
    public bool bFire = false;                  // Fire is held
    public bool bFireEnable = false;            // Fresh fire press, cleared by the weapon after a shot
    public bool bAbortRelod = false;            // Fire pressed, ends a round-by-round reload
    public bool bReload = false;                // Reload key is held
    public bool bReloadEnable = false;          // Fresh reload press, cleared by the weapon
    public bool bZoom = false;                  // Aim is held
    public bool bUse = false;                   // Use key is held
    public bool bUseEnable = false;             // Fresh use press, cleared by PlayerInteract

    void Awake()
    {
        instace = this;
    }

    void Update()
    {
        // Fire
        if (Input.GetMouseButtonDown(0))
        {
            bFire = true;
            bFireEnable = true;
            bAbortRelod = true;
        }
        if (!Input.GetMouseButton(0))
        {
            bFire = false;
        }
        // Reload
        bReload = Input.GetKey(KeyCode.R);
        if (Input.GetKeyDown(KeyCode.R))
        {
            bReloadEnable = true;
        }
        // Aim
        bZoom = Input.GetMouseButton(1);
        // Use
        bUse = Input.GetKey(KeyCode.E);
        if (Input.GetKeyDown(KeyCode.E))
        {
            bUseEnable = true;
        }
    }
}
