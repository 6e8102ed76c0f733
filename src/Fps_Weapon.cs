/*
 * Runs one weapon as a per-frame state machine that moves through disabled, showing, idle, hiding
 * and three reload states. Each state waits on flags raised by Fps_WeaponAnimator. In the idle
 * state, player input from FPS_PlayerInput drives firing, reloading and aiming. Ammunition counts
 * live in the shared FPS_AmmunitionManager catalog entry at iShellId, and all shots and reloads
 * read and write that entry directly. Optional per-round models in m_Slug are shown or hidden to
 * match the clip count. When aiming is enabled, the weapon's local position and both cameras'
 * field of view ease toward aim or normal values every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public enum enum_Weapon                     // Class Weapon 
{
    ASSAULT,                                // Assault weapon
    MAGNUM                                  // Magnum weapon
};

public enum enum_Shell                      // Types of wepon entry 
{
    NORMAL_BULLET = 0,                      // Regular Bullets 
    GRENADE = 1                             // Grenades
}

public class Fps_Weapon : MonoBehaviour
{
    public float fCurentAimFOV = 45f;           // Stay current field of view add to Aiming.
    public float fTargetAimFOV = 45f;           // Stay target field of view add to Aiming. 
    public float fAimFOV = 45f;                 // FOV add in Aiming.
    public float fNormalFOV = 65f;              // FOV in state without Aiming.
    public float fAimSpeed = 1f;                // Aiming speed.
    public float fAimStep = 1f;                 // Aiming step per frame.
    public Vector3 normalposition;              // Stay Normal weapon position
    public Vector3 aimposition;                 // Stay Weapon position when Aiming
    public Vector3 retractPos;                  // Stay Weapon position when Retraction

    public float fSowHideTime = 1f;             // Weapon switch speed, Show\Hide time 
    //------------------------------------------------
    public bool bClipReload = true;             // Reload wepon type Clip or not Clip. ('Not clip' - is reload once by once)
    public bool b_TakeAim = false;              // Aiming status 
    public bool b_UseAiming = false;            // Weapon Aiming using
    public bool b_RealBulet = true;             // Real bullet or Placebo, set 'false' when using not shell enter weapons (for example Bow or laser weapons)
    public int i_BulletCount = 1;               // Number of bullets spawned per shot
    //------------------------------------------------ 
    public GameObject m_WeaponCamera;           // Stay Weapon Camera
    public Camera m_SecondCamera;               // Stay Camera for Weapon Camera (2-ND 'Camera' component)
    public GameObject m_MainCamera;             // Stay Main Camera (parent), for Camara Recoil using
    public Camera m_FirstCamera;                // Stay Camera for Main Camera (1-ST 'Camera' component)


    private float nextField;
    private float weaponnextfield;

    // Enumerations
    public enum enumWeaponState                 // Weapon states
    {
        WEAPON_DISABLE = 0,                     // Weapon disable 
        WEAPON_SHOW = 1,                        // Show Weapon, outgoing weapon
        WEAPON_IDLE = 2,                        // Weapon activated and in the game
        WEAPON_HIDE = 3,                        // Weapon Hiding, retracting weapon
        WEAPON_SINGLE_RELOAD = 4,               // Generic Reload
        WEAPON_MULTI_RELOAD = 5,                // One-time full reload
        WEAPON_START_MULTI_RELOAD = 6           // Reboot preparation (Once reload)
    };

    public enum_Weapon en_WeaponType = enum_Weapon.ASSAULT;         // Stay this weapon type
    public enum_Shell en_ShellType = enum_Shell.NORMAL_BULLET;      // Stay this weapon's entry type
    public enumWeaponState en_WeaponState = enumWeaponState.WEAPON_DISABLE;     // Stay begin Weapon state
    //----------------------------------------------
    public bool bReloadAfterShoot = false;      // Weapon operation after shooting
    public bool bAutoReload = false;            // Auto Reload wewpon (when entran end in a weapon - reload)
    public bool b_WeaponBurst = false;          // Weapon type BURST (shoot while pressing and holding 'FIRE')
    public bool b_UseBulletShift = false;       // Using bullet shift (bullets after shooting fall with a delay)
    public float b_BulletShiftDelay = 0f;       // Bullet shift time
    private bool b_BulletShiftTriger = false;   // Bullets shift trigger
    private float fTimeCounter = 0f;            // Bullets shift time counter
    public bool b_UsedVisibleBullet = false;    // Use Visible Bullet or IGNORE Visible Bullet 
    public float f_BulletSpread = 0f;           // Bullet spred in when Not Aiming
    public float f_AimBulletSpread = 0f;        // Bullet spred in when Aiming
    // Animation control classes
    private Fps_WeaponAnimator m_WeaponAnimation; // Link to 'Fps_WeaponAnimator' is class, which stores weapon animation
    // Effects
    private FPS_WeaponEffect m_WeaponEffect;    // Link to 'FPS_WeaponEffect' is class, for control in effects
    // Sound
    private FPS_WeaponAudioFX m_WeaponAudioFX;  // Link to 'FPS_WeaponAudioFX' is class, for control in sound effects   
    // Private variables
    private Vector3 v_OriginalWeaponPos;        // Stays the original weapon position
    /// <summary>
    /// Public, but SetupWeapon overwrites it with the integer value of en_ShellType, so the enum
    /// decides which catalog entry is used.
    /// </summary>
    public int iShellId;                        // Index of this weapon's shell type in the ammunition catalog
    /// <summary>
    /// Rounds to move from reserve into the clip for the current reload, worked out in
    /// SetReloadOptions and capped by the reserve.
    /// </summary>
    private int iMustGetShell = 0;              // Stores the number of bullets that must be loaded 
    /// <summary>
    /// Counts completed single-round steps during a round-by-round reload and is compared with
    /// iMustGetShell to end the loop.
    /// </summary>
    private int iGetShellCounter = 0;           // Stores the number already shooter shells from weapons (only for multiple reload, from 'aimRTOSO')
    public GameObject[] m_Slug;                 // Stores weapon shell 'GameObject'
    public bool b_UseSeparateSlugLoad;          // Or not to use a separate action to load shells
    private bool b_WaitSlug = false;            // Whether to wait before you start the shell movement
    public float f_WaitSlugTime;                // Wait for shell - timer (only for 'VOSTO')
    public float f_HideSlugTime;                // Shell masking time for reload once
    private float f_CurentSlugTime;             // Current shell time
    private int iNumSlug;                       // Counter for moving shells (only for 'VOSTO')
    /// <summary>
    /// Clip count captured when the round-by-round reload starts, used as the base slot index
    /// passed to ReloadOnce.
    /// </summary>
    private int i_MemoryRemainShellInClip = 0;  // For 'no clip' (only for 'VOSTO')


    /// <summary>
    /// Recomputed from the zoom input on every CheckWeaponState call; reload and empty-clip paths
    /// clear it for that frame.
    /// </summary>
    private bool b_AimPermission = false;       // Check the Aiming permit (for UI)
    /// <summary>
    /// Previous frame's permission, kept so SetInteractPanel is only called when the aim state
    /// actually changes.
    /// </summary>
    private bool b_OldAimState = false;         // Save the last state Aiming (for UI)

    void Start()
    {
        // Cached once; the weapon's on-screen motion later comes from normalposition and
        // aimposition, not from this value.
        v_OriginalWeaponPos = GetComponent<Transform>().localPosition;
        m_WeaponAnimation = GetComponent<Fps_WeaponAnimator>();
        // Cameras are found by object name only when not assigned in the Inspector, and the Camera
        // component is taken from the found object.
        if (m_MainCamera == null)
        {
            m_MainCamera = GameObject.Find("MainCamera");
            m_FirstCamera = m_MainCamera.GetComponent<Camera>();
        }

        if (m_WeaponCamera == null)
        {
            m_WeaponCamera = GameObject.Find("WeaponCamera");
            m_SecondCamera = m_WeaponCamera.GetComponent<Camera>();
        }

        if (m_WeaponEffect == null)
        {
            m_WeaponEffect = GetComponent<FPS_WeaponEffect>();
        }

        if (m_WeaponAudioFX == null)
        {
            m_WeaponAudioFX = GetComponent<FPS_WeaponAudioFX>();
        }
        // CheckSlug loops over iNumSlug, so until this runs the round models are not synchronized.
        iNumSlug = m_Slug.Length;
        // Set normal FOV field
        fCurentAimFOV = fNormalFOV;
        // The aiming code in Update eases toward fTargetAimFOV, so starting at the normal value
        // keeps the view from zooming at load.
        fTargetAimFOV = fNormalFOV;
    }

    // Prepare settings before set active weapon
    public void SetupWeapon()
    {
        // Ties this weapon to the catalog entry whose index equals the numeric value of its shell
        // enum (NORMAL_BULLET 0, GRENADE 1).
        iShellId = (int)en_ShellType;
        en_WeaponState = enumWeaponState.WEAPON_DISABLE;
        CheckSlug();
        // Deactivating the object stops Update, so the weapon does nothing until it is activated
        // again and WeaponShow is called.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs one branch of the state switch per frame, then the aiming easing, which is independent
    /// of state.
    /// </summary>
    private void Update()
    {

        // Weapon state selector 
        switch (en_WeaponState)
        {
            // Nothing to do; the weapon waits for WeaponShow.
            case enumWeaponState.WEAPON_DISABLE:                        // WEAPON_DISABLE (Weapon disable) 
                break;


            case enumWeaponState.WEAPON_SHOW:                           // WEAPON_SHOW (Show Weapon, outgoing weapon)
                // Check animation end
                if (m_WeaponAnimation.bFreeForShoot == true)
                {
                    en_WeaponState = enumWeaponState.WEAPON_IDLE;
                }
                break;


            case enumWeaponState.WEAPON_IDLE:                           // WEAPON_IDLE (Weapon activated and in the game)
                // All input handling happens only in this state, so shots and reload requests are
                // ignored while showing, hiding or reloading.
                CheckWeaponState();
                // Delayed projectile spawn: a shot arms b_BulletShiftTriger, and the projectile
                // appears once b_BulletShiftDelay seconds of idle time have passed. A new shot
                // before that resets the counter, so only one spawn follows. The timer does not
                // advance outside the idle state.
                if (b_UseBulletShift == true && b_BulletShiftTriger == true)
                {
                    fTimeCounter += Time.deltaTime;
                    if (fTimeCounter > b_BulletShiftDelay)
                    {
                        float fSpread = f_BulletSpread;
                        // b_TakeAim holds the aim state set at the end of this frame's
                        // CheckWeaponState.
                        if (b_TakeAim == true)
                        {
                            fSpread = f_AimBulletSpread;
                        }
                        if (m_WeaponEffect != null)
                        {
                            m_WeaponEffect.SpawnProjectiles(i_BulletCount, fSpread, iShellId);
                        }
                        b_BulletShiftTriger = false;
                        fTimeCounter = 0f;
                    }
                }
                break;


            case enumWeaponState.WEAPON_HIDE:                           // WEAPON_HIDE (Weapon Hiding, retracting weapon)
                // bWeaponHide comes from the animator once the holster animation ends; the object
                // itself is not deactivated here.
                if (m_WeaponAnimation.bWeaponHide == true)
                {
                    en_WeaponState = enumWeaponState.WEAPON_DISABLE;
                }
                break;


            case enumWeaponState.WEAPON_SINGLE_RELOAD:                  // WEAPON_SINGLE_RELOAD (Generic Reload)
                // The first frame after SetReloadOptions sees bReload still true, which
                // CheckWeaponState set. That frame starts the clip animation and clears the flag
                // so this branch runs only once.
                if (m_WeaponAnimation.bReload == true)
                {
                    m_WeaponAnimation.bGetAllShell = true;
                    m_WeaponAnimation.bReload = false;
                    m_WeaponAnimation.bReloadComplite = false;
                    // The animator receives the clip count from before the reload, because the
                    // catalog is updated only on the following lines.
                    m_WeaponAnimation.ReloadClip(FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip);
                    // The whole reload is booked at the start. With max 30, 12 in clip and 50 in
                    // reserve, iMustGetShell is 18, so the reserve becomes 32 and the clip 30
                    // before the animation finishes.
                    FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_TotalShell -= iMustGetShell;
                    FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip += iMustGetShell;
                }
                else
                {
                    // With separate round models, SetReloadOptions hid every round. After
                    // f_WaitSlugTime, CheckSlug shows them again to match the new clip count.
                    if (b_WaitSlug == true)
                    {
                        f_CurentSlugTime += Time.deltaTime;
                        if (f_CurentSlugTime > f_WaitSlugTime)
                        {
                            b_WaitSlug = false;
                            CheckSlug();
                        }
                    }
                    // Turn end
                    if (m_WeaponAnimation.bReloadComplite == true)
                    {
                        GameParameter.instace.bUpdateHudWeapon = true;
                        en_WeaponState = enumWeaponState.WEAPON_IDLE;
                        m_WeaponAnimation.bReload = false;
                    }
                }
                break;



            case enumWeaponState.WEAPON_START_MULTI_RELOAD:             // WEAPON_START_MULTI_RELOAD (Reboot preparation (Once reload))
                // Check start turn
                if (m_WeaponAnimation.bReload == true)
                {
                    m_WeaponAnimation.bReload = false;
                    m_WeaponAnimation.bStartReload = false;
                    m_WeaponAnimation.SetStartReload();
                }
                else
                {
                    // Do weapon a shell hide
                    if (b_WaitSlug == true)
                    {
                        f_CurentSlugTime += Time.deltaTime;
                        if (f_CurentSlugTime > f_HideSlugTime)
                        {
                            Debug.Log("iMustGetShell");
                            Debug.Log(iMustGetShell);
                            Debug.Log("FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip");
                            Debug.Log(FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip);
                            f_CurentSlugTime = 0f;
                            b_WaitSlug = false;
                            i_MemoryRemainShellInClip = FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip;
                            int i;
                            // iMax is one past the last slot that will be filled. With a 6-round
                            // clip, 2 loaded and 4 to load, iMax is 6.
                            int iMax = iMustGetShell + FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip;
                            // Hidden shells tori hidden
                            for (i = i_MemoryRemainShellInClip; i < iMax; i++)
                            {
                                if (i > FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip - 1)
                                {
                                    Debug.Log("!!!!!_04");
                                    m_Slug[i].SetActive(false);
                                    m_WeaponEffect.SpawnUsedShell(m_Slug[i].transform);
                                }
                            }
                            // When the reserve is smaller than the gap, slots beyond iMax that are
                            // still visible are also hidden. For example, with max 6, 2 loaded and
                            // 1 in reserve, slots 3 to 5 are cleared.
                            if (iMax < FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_MaxShellInClip)
                            {
                                for (i = iMax; i < FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_MaxShellInClip; i++)
                                {
                                    if (m_Slug[i].activeSelf == true)
                                    {
                                        Debug.Log("!!!!!_04");
                                        m_Slug[i].SetActive(false);
                                        m_WeaponEffect.SpawnUsedShell(m_Slug[i].transform);
                                    }
                                }
                            }
                        }
                    }
                    // Once the opening animation signals it is done, the state switches and
                    // bReload is set to true so the first single-round step starts on the next
                    // frame.
                    if (m_WeaponAnimation.bStartReload == true)
                    {
                        en_WeaponState = enumWeaponState.WEAPON_MULTI_RELOAD;
                        m_WeaponAnimation.bReload = true;
                    }
                }
                break;


            case enumWeaponState.WEAPON_MULTI_RELOAD:                   // WEAPON_MULTI_RELOAD (One-time full reload)
                // Check button press to finish the once reload. 
                if (FPS_PlayerInput.instace.bAbortRelod == true)
                {
                    FPS_PlayerInput.instace.bAbortRelod = false;
                    m_WeaponAnimation.bGetAllShell = true;
                }
                // Check reload step
                if (m_WeaponAnimation.bReload == true)
                {
                    m_WeaponAnimation.bReload = false;
                    m_WeaponAnimation.bReloadComplite = false;
                    iGetShellCounter++;
                    // Check need reload shell or not
                    if (iGetShellCounter == iMustGetShell)
                    {
                        m_WeaponAnimation.bGetAllShell = true;
                    }
                    // Start reload shell
                    if (!b_UseSeparateSlugLoad)
                    {
                        m_WeaponAnimation.ReloadOnce(0);
                    }
                    else
                    {
                        // Slot index is the clip count at the start plus rounds started. The round
                        // model itself is shown after f_WaitSlugTime in the else branch.
                        m_WeaponAnimation.ReloadOnce(iGetShellCounter + i_MemoryRemainShellInClip);
                        b_WaitSlug = true;
                        f_CurentSlugTime = 0f;
                    }
                }
                else
                {
                    // Do weapon a shell show
                    if (b_WaitSlug == true)
                    {
                        f_CurentSlugTime += Time.deltaTime;
                        if (f_CurentSlugTime > f_WaitSlugTime)
                        {
                            b_WaitSlug = false;
                            // The clip count rises only when a step completes, so at this moment
                            // it indexes the first empty slot, which is the round being inserted.
                            m_Slug[FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip].SetActive(true);
                            Debug.Log(iGetShellCounter);
                        }
                    }
                    // Reload complete
                    if (m_WeaponAnimation.bReloadComplite == true)
                    {
                        m_WeaponAnimation.bReload = true;
                        m_WeaponAnimation.bReloadComplite = false;
                        FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_TotalShell--;
                        FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip++;
                        GameParameter.instace.bUpdateHudWeapon = true;
                        // Check end reload
                        if (iGetShellCounter == iMustGetShell || m_WeaponAnimation.bGetAllShell == true)
                        {
                            en_WeaponState = enumWeaponState.WEAPON_IDLE;
                            m_WeaponAnimation.bReload = false;
                        }
                    }
                }
                break;
        }// END weapon state selector 

        // Check weapon aming
        if (b_UseAiming == true)
        {
            
            // fAimSpeed is in local units per second; MoveTowards never overshoots the target
            // position.
            fAimStep = fAimSpeed * Time.deltaTime;
            if (b_TakeAim == true)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, aimposition, fAimStep);
            }
            else
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, normalposition, fAimStep);
            }

            // Exponential easing starting from the weapon camera's current FOV. At 60 frames per
            // second the factor is about 0.067, closing roughly 6.7% of the remaining gap each
            // frame. The same value is written to both cameras so they stay matched.
            var fov = Mathf.Lerp(m_SecondCamera.fieldOfView, fTargetAimFOV, Time.deltaTime * 4f);
            m_SecondCamera.fieldOfView = fov;
            m_FirstCamera.fieldOfView = fov;
        }
       
    }

    /// <summary>
    /// Chooses the reload style and how many rounds to load. It is always called with bReload
    /// already set, which the chosen reload state consumes next frame.
    /// </summary>
    private void SetReloadOptions()
    {
        //get lacking shell count to fill clip:
        iMustGetShell = FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_MaxShellInClip -
        FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip;
        // Check the number of rounds in the store
        if (iMustGetShell > FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_TotalShell)
        {
            iMustGetShell = FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_TotalShell;
        }

        if (iMustGetShell > 0)
        {
            // There are a few bullets put them in a clip
            if (bClipReload == true)
            {
                // Whole-clip reload; the catalog counts are changed on the next frame in the
                // SINGLE_RELOAD branch.
                en_WeaponState = enumWeaponState.WEAPON_SINGLE_RELOAD;
                if (b_UseSeparateSlugLoad == true)
                {
                    // Set difflay of a shell
                    iGetShellCounter = 0;
                    b_WaitSlug = true;
                    f_CurentSlugTime = 0f;
                    // Hide all shells
                    int j = 0;
                    int max = m_Slug.Length;
                    for (j = 0; j < max; j++)
                    {
                        // Every round model is hidden here; the SINGLE_RELOAD branch brings back
                        // the right number through CheckSlug after f_WaitSlugTime.
                        m_Slug[j].SetActive(false);
                    }
                }
            }
            else
            {
                // Both round-by-round paths use the same state. Only the separate-model path arms
                // the hide timer that clears slots before loading.
                if (b_UseSeparateSlugLoad == true)
                {
                    // Set display and hide shells
                    en_WeaponState = enumWeaponState.WEAPON_START_MULTI_RELOAD;
                    iGetShellCounter = 0;
                    b_WaitSlug = true;
                    f_CurentSlugTime = 0f;
                    Debug.Log("!!!!_2");
                }
                else
                {
                    // One-time reload
                    en_WeaponState = enumWeaponState.WEAPON_START_MULTI_RELOAD;
                    iGetShellCounter = 0;
                }
            }
        }
        else
        {
            // Clip already full or reserve empty: only a dry-fire sound plays and the state is
            // left unchanged.
            m_WeaponAudioFX.PlayBlankFire_FX();
        }
        Debug.Log(iMustGetShell);
        // Clearing this stops an abort pressed before or during an earlier reload from ending the
        // new one early.
        FPS_PlayerInput.instace.bAbortRelod = false;
    }

    // Weapon output method 
    public void WeaponHide()
    {
        // Update waits in HIDE until the animator reports bWeaponHide, then moves to DISABLE. Aim
        // is dropped so the view eases back to normal FOV.
        en_WeaponState = enumWeaponState.WEAPON_HIDE;
        m_WeaponAudioFX.PlayHide_FX();
        m_WeaponAnimation.SetHideWeapon();
        b_TakeAim = false;
        fTargetAimFOV = fNormalFOV;
    }

    // Weapon's output method
    public void WeaponShow()
    {
        en_WeaponState = enumWeaponState.WEAPON_SHOW;
        m_WeaponAnimation.SetShowWeapon();
        // Play sound
        m_WeaponAudioFX.PlayShow_FX();
        // Set curent weapon in 'FPS_AmmunitionManager'
        FPS_AmmunitionManager.instace.i_CurentShell = iShellId;
        // Update data in HUD (UI)
        GameParameter.instace.bUpdateHudWeapon = true;

        if (b_UseSeparateSlugLoad == true)
        {
            // Round models are resynchronized on every draw because the clip count may have
            // changed while the weapon was put away.
            CheckSlug();
        }

        b_TakeAim = false;
        fTargetAimFOV = fNormalFOV;
    }

    /// <summary>
    /// Shows the first N round models, where N is the clip count, and hides the rest. With 6 models
    /// and 4 in clip, slots 0 to 3 are visible and 4 to 5 hidden. A clip count at or above the
    /// model count shows all of them.
    /// </summary>
    private void CheckSlug()
    {
        // Set display\hide shells. Synchronization with a number of shells in the weapon clip
        if (b_UseSeparateSlugLoad == true)
        {
            if (FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip < iNumSlug)
            {
                int i;
                for(i = 0; i < iNumSlug; i++)
                {
                    if (i < FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip)
                    {
                        // Show shells
                        m_Slug[i].SetActive(true);
                    }
                    else
                    {
                        // Hide (no shows up) shells
                        m_Slug[i].SetActive(false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < iNumSlug; i++)
                {
                    // Show shells
                    m_Slug[i].SetActive(true);
                }
            }
        }
    }


    // Check the weapon status 
    private void CheckWeaponState()
    {

        // Always check aiming condition
        b_OldAimState = b_AimPermission;
        b_AimPermission = false;
        if (FPS_PlayerInput.instace.bZoom == true)
        {
            b_AimPermission = true;
        }

        // SetInteractPanel is called only when the zoom state changes, with the panel turned off
        // while aiming.
        if (b_OldAimState != b_AimPermission)
        {
            GameBarManager.instance.SetInteractPanel(!b_AimPermission);
        }

        // Check Reload state
        if (FPS_PlayerInput.instace.bReload == true && m_WeaponAnimation.bFreeForShoot == true &&
            FPS_PlayerInput.instace.bReloadEnable == true)
        {
            FPS_PlayerInput.instace.bReloadEnable = false;              //for exclude repeated reload and "Weapon shoot" blocking onshoot;
            m_WeaponAnimation.bReload = true;                           // Resetting the reload completion status 
            m_WeaponAnimation.bGetAllShell = false;                     // Resetting the full reload state
            SetReloadOptions();                                         // We set all conditions for reload. 
            // Clearing the fire input means the trigger must be pressed again after the reload.
            FPS_PlayerInput.instace.bFire = false;                      // Interrupt shooting broesok 'fire'. Forced to be re-push.
            b_AimPermission = false;
            fTargetAimFOV = fNormalFOV;
        }
        // Auto Reload
        if (bAutoReload == true &&
            FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip == 0 &&
    FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_TotalShell > 0)
        {
            m_WeaponAnimation.bReload = true;                           // Resetting the reload completion status 
            m_WeaponAnimation.bGetAllShell = false;                     // Resetting the full reload state
            SetReloadOptions();                                         // We set all conditions for reload.
            FPS_PlayerInput.instace.bFireEnable = false;                // Crash pliiu leftmouseclick, throughout the cycle turn.
            b_AimPermission = false;
            fTargetAimFOV = fNormalFOV;
            
        }
        // Check shoot trigger state
        if (FPS_PlayerInput.instace.bFire == true && m_WeaponAnimation.bFreeForShoot == true)
        {
            // Burst weapons may keep firing while the button is held, as long as rounds remain.
            // Other weapons need bFireEnable, a fresh press, which is cleared after every attempt
            // further down. The animator's bFreeForShoot sets the pace between burst shots.
            bool bShootPerm = b_WeaponBurst;
            if (FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip < 1)
            {
                bShootPerm = false;
            }
            if (FPS_PlayerInput.instace.bFireEnable == true || bShootPerm == true)
            {
                // Check bullets in clip
                if (FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip > 0)
                {
                    // Shoot 
                    m_WeaponAnimation.Shoot(FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip);
                    // Update data in HUD (UI)
                    GameParameter.instace.bUpdateHudWeapon = true;
                    if (m_WeaponEffect != null)
                    {
                        // Bullet shift only arms the delayed spawn in the idle branch of Update,
                        // so the projectile appears after b_BulletShiftDelay seconds.
                        if (b_UseBulletShift == true)
                        {
                            b_BulletShiftTriger = true;
                            fTimeCounter = 0f;
                        }
                        else if (b_UsedVisibleBullet == false)
                        {
                            float fSpread = f_BulletSpread;
                            if (b_TakeAim == true)
                            {
                                fSpread = f_AimBulletSpread;
                            }
                            // disable visible bullet
                            m_WeaponEffect.SpawnProjectiles(i_BulletCount, fSpread, iShellId);
                        }
                        else
                        {
                            // enable visible bullet (slug)
                            m_WeaponEffect.SpawnSlug(i_BulletCount, f_BulletSpread);
                        }
                    }
                    // Recoil the weapon when shooting
                    if (m_WeaponEffect != null)
                    {
                        m_WeaponEffect.Shoot();
                    }
                    // Reduce the number of bullets in the clip
                    if (b_RealBulet == true)
                    {
                        FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip--;
                    }

                    // In the full reload type of action with the shells, when the last shot from the weapon, we need to hide the last shell.
                    if (bClipReload == true && b_UseSeparateSlugLoad == true && FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip < iNumSlug)
                    {

                        m_Slug[FPS_AmmunitionManager.instace.m_ShellCatalog[iShellId].i_RemainShellInClip].SetActive(false);
                        Debug.Log("Ups!");
                    }
                }
                else
                {
                    // We take all bullets
                    m_WeaponAnimation.bReload = true;
                    m_WeaponAnimation.bGetAllShell = false;
                    SetReloadOptions();
                    FPS_PlayerInput.instace.bFireEnable = false;                // Crash pliiu leftmouseclick, throughout the cycle turn.
                    b_AimPermission = false;
                    fTargetAimFOV = fNormalFOV;
                    
                }
                // Cleared after any shot or empty-clip attempt, so single-shot weapons fire once
                // per press.
                FPS_PlayerInput.instace.bFireEnable = false;

            }
        }
        else
        {

        }
        // Additional weapon aiming conditions 
        if (b_AimPermission == true)
        {
            b_TakeAim = true;
            fTargetAimFOV = fAimFOV;
        }
        else
        {
            b_TakeAim = false;
            fTargetAimFOV = fNormalFOV;
        }
    } //END Check weapon state
}
