/*
 * Turns incoming damage into lost life points held in GameParameter, plays hit or death sounds,
 * and after death waits a short delay before closing the run. SetDemage is the entry point; once
 * it marks the game failed, Update counts f_RestartTime down and then, a single time, refreshes
 * the game bar, fades the screen, adds the session's play time to the profile and saves it.
 */
using UnityEngine;

public class PlayerDemage : MonoBehaviour
{
    /// <summary>
    /// Latch that keeps the end-of-run block in Update to one run even though bGameFail stays true
    /// on every later frame.
    /// </summary>
    bool bUseRestart = false;
    public float f_RestartTime = 2.0f;
    
    #region Audio
    public AudioSource Body_FX;
    public AudioSource BodyDead_FX;
    public AudioClip[] BodyFall;
    public AudioClip[] BodyHit;
    int iCurentSound;
    #endregion
    #region Damage
    float fDamageCorect;
    #endregion
    void Start()
    {

    }

    void Update()
    {
        #region Restart
        if (GameParameter.instace.bGameFail)
        {
            f_RestartTime -= Time.deltaTime;
            if (f_RestartTime < 0 && !bUseRestart)
            {
                bUseRestart = true;
                GameBarManager.instance.UpdateGameBar();
                GameBarManager.instance.ScreenFadeIn();

                #region TimeTotal

                // fSpendTime holds the start time until here and is overwritten with the elapsed
                // time: a start of 10 with Time.time at 70 gives 60.
                GameParameter.instace.fSpendTime = (Time.time - GameParameter.instace.fSpendTime);
                ProFile.str_PlayerData.fTimeTotal += GameParameter.instace.fSpendTime;

                #endregion
                ProFile.SaveCurentPlayer();
                ProFile.SaveProFile();
            }
        }
        #endregion

    }

    #region Demage Punt
    public void SetDemage(float fLifePoint)
    {
        // Damage after a loss or a win is ignored, so the death branch runs only once.
        if (!GameParameter.instace.bGameFail && !GameParameter.instace.bGameWin)
        {
            fDamageCorect = GameParameter.instace.fAdjustment_Life * fLifePoint;
            // The cast truncates: an adjustment of 1.5 and 7 points gives 10.5, removing 10 life.
            GameParameter.instace.iLifePoint -= (int)fDamageCorect;
            if (GameParameter.instace.iLifePoint > 0)
            {
                SetBodyhit();
                GameParameter.instace.bSetHit = true;
            }
            else
            {
                GameParameter.instace.iLifePoint = 0;
                #region Set behaviors
                GameParameter.instace.bSetSplashDead = true;
                GameParameter.instace.bGameFail = true;
                GameParameter.instace.isPlaying = false;
                FPS_AmmunitionManager.instace.m_WeaponManager.en_WeaponManager = enum_WeaponManager.WEAPON_MANAGER_DEAD;
                #endregion

                SetBodyFall();
                // BodyFall needs at least two clips: index 0 plays on Body_FX and index 1 on
                // BodyDead_FX, so both sounds can overlap.
                SetBodyDead();
            }

            GameParameter.instace.bUpdateHud = true;
            GameParameter.instace.bUpdateLife = true;
        }
    }
    #endregion

    #region Audio
    void SetBodyFall()
    {
        Body_FX.volume = GameParameter.instace.fSoundVolume;
        Body_FX.clip = BodyFall[0];
        Body_FX.PlayOneShot(Body_FX.clip);
    }

    void SetBodyDead()
    {
        BodyDead_FX.volume = GameParameter.instace.fSoundVolume;
        BodyDead_FX.clip = BodyFall[1];
        BodyDead_FX.PlayOneShot(BodyDead_FX.clip);
    }

    void SetBodyhit()
    {
        iCurentSound = Random.Range(0, BodyHit.Length);
        Body_FX.volume = GameParameter.instace.fSoundVolume;
        Body_FX.clip = BodyHit[iCurentSound];
        Body_FX.PlayOneShot(Body_FX.clip);
    }
    #endregion
}
