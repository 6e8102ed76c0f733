/*
 * Plays a randomly chosen sound effect for each weapon action through one audio source. Each Play
 * method picks a random clip from its array, sets the source volume from
 * GameParameter.instace.fSoundVolume and fires the clip with PlayOneShot; a missing or empty array
 * plays nothing. Fps_Weapon plays the show, hide and dry-fire sounds, and Fps_WeaponAnimator the
 * shot and reload sounds with their clips.
 */
using UnityEngine;

public class FPS_WeaponAudioFX : MonoBehaviour
{
    public AudioSource Weapon_FX;

    public AudioClip[] s_Show_FX;
    public AudioClip[] s_Hide_FX;
    public AudioClip[] s_BlankFire_FX;
    public AudioClip[] s_Shoot_FX;
    public AudioClip[] s_Reload_FX;
    public AudioClip[] s_StartReload_FX;
    public AudioClip[] s_ReloadOnce_FX;

    /// <summary>
    /// Scratch index shared by every Play method; it holds only the most recent pick.
    /// </summary>
    int iCurentSound = 0;

    void Awake()
    {
        if (Weapon_FX == null)
        {
            Weapon_FX = GetComponent<AudioSource>();
        }
    }

    public void PlayShow_FX()
    {
        PlaySound(s_Show_FX);
    }

    public void PlayHide_FX()
    {
        PlaySound(s_Hide_FX);
    }

    public void PlayBlankFire_FX()
    {
        PlaySound(s_BlankFire_FX);
    }

    public void PlayShoot_FX()
    {
        PlaySound(s_Shoot_FX);
    }

    public void PlayReload_FX()
    {
        PlaySound(s_Reload_FX);
    }

    public void PlayStartReload_FX()
    {
        PlaySound(s_StartReload_FX);
    }

    public void PlayReloadOnce_FX()
    {
        PlaySound(s_ReloadOnce_FX);
    }

    void PlaySound(AudioClip[] s_Sound_FX)
    {
        if (s_Sound_FX != null && s_Sound_FX.Length > 0)
        {
            // Integer Random.Range excludes the upper bound, so the index stays inside the array.
            iCurentSound = Random.Range(0, s_Sound_FX.Length);
            Weapon_FX.volume = GameParameter.instace.fSoundVolume;
            Weapon_FX.clip = s_Sound_FX[iCurentSound];
            // PlayOneShot layers this clip over anything already playing on the source.
            Weapon_FX.PlayOneShot(Weapon_FX.clip);
        }
    }
}
