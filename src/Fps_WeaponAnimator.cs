/*
 * Plays one weapon's clips on its legacy Animation component and reports their ends through flags
 * that Fps_Weapon waits on. Each public method lowers its flag, starts its clip from the beginning
 * at the clip's set speed and installs a handler in animationState; the shot and reload methods
 * also play their FPS_WeaponAudioFX sound (Fps_Weapon plays the show and hide ones). Update calls
 * that handler every frame; once the clip's normalized time passes fMainLenghtTime_01, or the clip
 * has stopped, the handler raises the flag and removes itself. A reload may cut a shot clip short
 * (an empty clip reloads at once), so the end of a reload clip also frees the weapon for shooting.
 * bReload and bGetAllShell are kept here for Fps_Weapon's reload states.
 */
using UnityEngine;

public class Fps_WeaponAnimator : MonoBehaviour
{
    /// <summary>
    /// Names a clip on the Animation component and the playback speed applied whenever that clip is
    /// started.
    /// </summary>
    [System.Serializable]
    public class AnimationSet
    {
        public string s_AnimationName;
        public float speedAnimation = 1.0f;
    }

    public AnimationSet show_weapon;            // Taking the weapon out
    public AnimationSet hide_weapon;            // Putting the weapon away
    public AnimationSet shoot;                  // One shot
    public AnimationSet reload_clip;            // Whole-clip reload
    public AnimationSet start_reload;           // Opening before a round-by-round reload
    public AnimationSet reload_once;            // Loading one round

    public delegate void AnimationHandle();
    /// <summary>
    /// Per-frame handler run by Update; null while no clip is awaited.
    /// </summary>
    public AnimationHandle animationState = null;

    private Animation m_Animation = null;
    private FPS_WeaponAudioFX m_WeaponAudioFX = null;

    public bool bFreeForShoot = false;          // Weapon shown and no shot clip running
    public bool bWeaponHide = false;            // Hide clip finished
    public bool bReloadComplite = false;        // Reload clip, or one round, finished
    public bool bStartReload = false;           // Opening clip finished
    public bool bReload = false;                // Reload step requested (set and cleared by Fps_Weapon)
    public bool bGetAllShell = false;           // Last round of the reload (set and cleared by Fps_Weapon)

    /// <summary>
    /// Fraction of a clip after which a handler treats it as finished. normalizedTime already
    /// reflects playback speed.
    /// </summary>
    public float fMainLenghtTime_01 = 0.95f;

    void Awake()
    {
        m_Animation = GetComponent<Animation>();
        m_WeaponAudioFX = GetComponent<FPS_WeaponAudioFX>();
    }

    // Update is called once per frame
    void Update()
    {
        if (animationState != null)
        {
            animationState();
        }
    }

    public void Show_weapon()
    {
        if (AnimationEnd(show_weapon))
        {
            bFreeForShoot = true;
            animationState = null;
        }
    }

    public void Hide_weapon()
    {
        if (AnimationEnd(hide_weapon))
        {
            bWeaponHide = true;
            animationState = null;
        }
    }

    public void Shoot_weapon()
    {
        // Releases the next shot, so the clip's length sets the pace of a burst.
        if (AnimationEnd(shoot))
        {
            bFreeForShoot = true;
            animationState = null;
        }
    }

    public void Reload_clip()
    {
        if (AnimationEnd(reload_clip))
        {
            bReloadComplite = true;
            bFreeForShoot = true;
            animationState = null;
        }
    }

    public void Start_reload()
    {
        if (AnimationEnd(start_reload))
        {
            bStartReload = true;
            animationState = null;
        }
    }

    public void Reload_once()
    {
        if (AnimationEnd(reload_once))
        {
            bReloadComplite = true;
            bFreeForShoot = true;
            animationState = null;
        }
    }

    public void SetShowWeapon()
    {
        bFreeForShoot = false;
        SetAnimation(show_weapon, new AnimationHandle(Show_weapon), 0.1f);
    }

    public void SetHideWeapon()
    {
        bFreeForShoot = false;
        bWeaponHide = false;
        SetAnimation(hide_weapon, new AnimationHandle(Hide_weapon), 0.1f);
    }

    /// <summary>
    /// iRemainShell is the clip count before this shot.
    /// </summary>
    public void Shoot(int iRemainShell)
    {
        bFreeForShoot = false;
        SetAnimation(shoot, new AnimationHandle(Shoot_weapon), 0.05f);
        m_WeaponAudioFX.PlayShoot_FX();
    }

    /// <summary>
    /// iRemainShell is the clip count before the reload.
    /// </summary>
    public void ReloadClip(int iRemainShell)
    {
        bReloadComplite = false;
        SetAnimation(reload_clip, new AnimationHandle(Reload_clip), 0.2f);
        m_WeaponAudioFX.PlayReload_FX();
    }

    public void SetStartReload()
    {
        bStartReload = false;
        SetAnimation(start_reload, new AnimationHandle(Start_reload), 0.2f);
        m_WeaponAudioFX.PlayStartReload_FX();
    }

    /// <summary>
    /// iSlot is the clip slot of the round being loaded.
    /// </summary>
    public void ReloadOnce(int iSlot)
    {
        bReloadComplite = false;
        SetAnimation(reload_once, new AnimationHandle(Reload_once), 0.1f);
        m_WeaponAudioFX.PlayReloadOnce_FX();
    }

    /// <summary>
    /// Starts the clip from its beginning, even when it is still playing, and installs the handler.
    /// </summary>
    private void SetAnimation(AnimationSet CurAnimSet, AnimationHandle CurentAnimationState, float fFadeTime)
    {
        if (m_Animation[CurAnimSet.s_AnimationName] != null)
        {
            m_Animation[CurAnimSet.s_AnimationName].normalizedTime = 0f;
            m_Animation.CrossFade(CurAnimSet.s_AnimationName, fFadeTime);
            m_Animation[CurAnimSet.s_AnimationName].speed = CurAnimSet.speedAnimation;
        }
        animationState = CurentAnimationState;
    }

    /// <summary>
    /// True past the threshold, and also once the clip has stopped (or is missing), so a clip that
    /// ends between two frames still counts as finished.
    /// </summary>
    private bool AnimationEnd(AnimationSet CurAnimSet)
    {
        if (!m_Animation.IsPlaying(CurAnimSet.s_AnimationName))
        {
            return true;
        }
        return m_Animation[CurAnimSet.s_AnimationName].normalizedTime > fMainLenghtTime_01;
    }
}
