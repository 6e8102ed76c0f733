/*
 * Plays one randomly chosen clip on the shared FootSteps_FX source each time a step, jump or
 * landing is reported, choosing the clip array from the ground's collider tag. Every call follows
 * the same pattern: pick an index within the chosen array, set the source volume from the global
 * sound volume in GameParameter, and fire the clip with PlayOneShot. Callers decide when sounds
 * play; nothing here runs on its own each frame.
 */
using UnityEngine;

public class FpsSteps : MonoBehaviour
{
    public float f_GrassStepVol = 1.0f;
    public float f_WoodStepVol = 1.0f;
    public float f_StoneStepVol = 1.0f;
    public float f_GravelStepVol = 1.0f;
    public float f_MetalStepVol = 1.0f;
    public float f_SandStepVol = 1.0f;
    public float f_WaterStepVol = 1.0f;
    public float f_JumpVol = 1.0f;

    public AudioSource FootSteps_FX;

    public AudioClip[] GrassSteps;
    public AudioClip[] WoodSteps;
    public AudioClip[] StoneSteps;
    public AudioClip[] GravelSteps;
    public AudioClip[] MetalSteps;
    public AudioClip[] SandSteps;
    public AudioClip[] WaterSteps;
    public AudioClip[] JumpSound;
    public AudioClip[] BodyFall;
    
    /// <summary>
    /// Index of the most recently picked clip, shared by all the play methods and only meaningful
    /// right after each pick.
    /// </summary>
    int iCurentSound;
    
    #region FootStep
    /// <summary>
    /// Maps the surface tag to a clip array by exact, case-sensitive string match, and any tag not
    /// listed falls through to the stone clips. Each chosen array must hold at least one clip,
    /// since Random.Range(0, 0) returns 0 and indexing an empty array throws.
    /// </summary>
    public void SetFootStep(string s_ColiderTag)
    {
        switch (s_ColiderTag)
        {
            // The "Default" tag uses the same gravel clips as "Gravel" and has no set of its own.
            case "Default":
                {
                    // The integer overload of Random.Range excludes its upper bound, so with 4
                    // clips the index is 0 to 3.
                    iCurentSound = Random.Range(0, GravelSteps.Length);
                    FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
                    FootSteps_FX.clip = GravelSteps[iCurentSound];
                    // PlayOneShot lets a new step start while the previous one is still sounding.
                    FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
                    break;
                }
            case "Herbal":
                {
                    iCurentSound = Random.Range(0, GrassSteps.Length);
                    FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
                    FootSteps_FX.clip = GrassSteps[iCurentSound];
                    FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
                    break;
                }
            case "Stone":
                {
                    iCurentSound = Random.Range(0, StoneSteps.Length);
                    FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
                    FootSteps_FX.clip = StoneSteps[iCurentSound];
                    FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
                    break;
                }
            case "Wood":
                {
                    iCurentSound = Random.Range(0, WoodSteps.Length);
                    FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
                    FootSteps_FX.clip = WoodSteps[iCurentSound];
                    FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
                    break;
                }
            case "Metal":
                {
                    iCurentSound = Random.Range(0, MetalSteps.Length);
                    FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
                    FootSteps_FX.clip = MetalSteps[iCurentSound];
                    FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
                    break;
                }
            case "Gravel":
                {
                    iCurentSound = Random.Range(0, GravelSteps.Length);
                    FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
                    FootSteps_FX.clip = GravelSteps[iCurentSound];
                    FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
                    break;
                }
            case "Sand":
                {
                    iCurentSound = Random.Range(0, SandSteps.Length);
                    FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
                    FootSteps_FX.clip = SandSteps[iCurentSound];
                    FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
                    break;
                }
            default:
                {
                    iCurentSound = Random.Range(0, StoneSteps.Length);
                    FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
                    FootSteps_FX.clip = StoneSteps[iCurentSound];
                    FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
                    break;
                }
        }
    }
    #endregion

    #region Jump
    /// <summary>
    /// Picks a random jump clip; the surface tag passed in does not change which clip plays.
    /// </summary>
    public void SetJump(string s_ColiderTag)
    {
        iCurentSound = Random.Range(0, JumpSound.Length);
        FootSteps_FX.volume = GameParameter.instace.fSoundVolume;
        FootSteps_FX.clip = JumpSound[iCurentSound];
        FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
    }

    /// <summary>
    /// Always plays the first BodyFall clip, so that array must not be empty.
    /// </summary>
    public void SetBodyFall()
    {
        iCurentSound = Random.Range(0, JumpSound.Length);
        FootSteps_FX.volume = GameParameter.instace.fSoundVolume;       
        FootSteps_FX.clip = BodyFall[0];
        FootSteps_FX.PlayOneShot(FootSteps_FX.clip);
    }
    #endregion
}
