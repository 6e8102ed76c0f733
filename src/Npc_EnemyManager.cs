/*
 * Drives a legacy Animation component for one enemy from AI state changes and plays the matching
 * sounds. SetNpcAiAnimState maps each AI state to a clip, either through SetAnimation followed by
 * SetAnimatioHandle or through the Set* pickers that choose at random between variants. The chosen
 * handler is stored in animationState and polled every frame by Update. One-shot handlers watch
 * their clip's normalized time and, once it passes fMainIdleLenghtTime_01, either chain to a new
 * random idle or set a bFreeFor* flag back to true. Those flags are cleared when an action starts,
 * so repeat requests for the same action are ignored until its clip has nearly finished or another
 * clip takes its place.
 */
using UnityEngine;

public class Npc_EnemyManager : MonoBehaviour
{
    #region класс анимаций
    /// <summary>
    /// Per-clip settings edited in the inspector; together the three fields decide whether and how
    /// a clip is played.
    /// </summary>
    [System.Serializable]
    public class AnimationSet
    {
        /// <summary>
        /// Must match a clip name in the Animation component; an unknown name gives no
        /// AnimationState, and the speed assignment after each cross-fade would then throw.
        /// </summary>
        public string s_AnimationName;
        /// <summary>
        /// When false, the state branches that check it skip this clip or fall back to a random
        /// idle.
        /// </summary>
        public bool bUseCurentAnimation;
        /// <summary>
        /// Copied to the AnimationState speed each time the clip starts, so 2 plays it twice as
        /// fast and it also reaches the finish threshold in half the time.
        /// </summary>
        public float speedAnimation = 1.0f;
    }
    #endregion

    #region Идентификаторы анимаций
    /// <summary>
    /// If left empty in the inspector, it is looked up on children in Awake; every sound call
    /// assumes it was found.
    /// </summary>
    public Npc_EnemyAudioFX m_EnemyAudioFX;

    /// <summary>
    /// Only the howl branches of SetRandomAttack use it.
    /// </summary>
    public Npc_AI m_Npc_AI;

    public AnimationSet idle_01;

    public AnimationSet idle_02;

    public AnimationSet look_around;

    public AnimationSet howl_01;

    public AnimationSet walk_silent;

    public AnimationSet walk;

    public AnimationSet run;

    public AnimationSet run_fast;

    public AnimationSet attack_01;

    public AnimationSet attack_02;

    public AnimationSet far_attack_01;

    public AnimationSet get_demage_01;

    public AnimationSet get_demage_02;

    public AnimationSet death_01;

    public AnimationSet death_02;

    public AnimationSet dig_out;

    public AnimationSet reset_dig_out;

    public AnimationSet howl_02;
    #endregion

    /// <summary>
    /// Blend time in seconds for every cross-fade; damage reactions use half of it.
    /// </summary>
    public float f_CrossFadeTime = 0.2f;
    /// <summary>
    /// Normalized time (0 to 1 of a clip's length) past which every one-shot handler treats its
    /// clip as finished, not only the idles; with 0.95, a 2 second clip counts as done after 1.9
    /// seconds.
    /// </summary>
    public float fMainIdleLenghtTime_01 = 0.95f;

    public delegate void AnimationHandle();
    /// <summary>
    /// Handler polled once per frame by Update; null means nothing is watched and the current clip
    /// simply keeps playing.
    /// </summary>
    public AnimationHandle animationState;


    Animation m_Animation;

    /// <summary>
    /// Gate flags: each is set false when its action starts and back to true by the matching
    /// handler once the clip passes the threshold, or by the next clip that replaces it;
    /// SetNpcAiAnimState ignores the action while its flag is false.
    /// </summary>
    public bool bFreeForGetDemage = true;
    public bool bFreeForAttack = true;
    public bool bFreeForFarAttack = true;
    public bool bFreeForDeath = true;

    /// <summary>
    /// Set true once the dig-out clip finishes; nothing in this class resets it.
    /// </summary>
    public bool bDigOutComplite;
    /// <summary>
    /// When true, SetRandomAttack may pick one of the two howls instead of a real attack.
    /// </summary>
    public bool bUseEmptyAttack;
    /// <summary>
    /// Remembers that the previous pick was a howl, so the next pick is limited to real attacks and
    /// two howls never follow each other.
    /// </summary>
    bool bLastAttackWasEmpty;

    #region Инициализация переменных
    /// <summary>
    /// Falls back to the first audio component found on children and the first AI found on parents
    /// when the inspector fields are empty; the Animation component must sit on this same object.
    /// </summary>
    void Awake()
    {
        if (m_EnemyAudioFX == null)
        {
            m_EnemyAudioFX = GetComponentInChildren<Npc_EnemyAudioFX>();
        }
        if (m_Npc_AI==null)
        {
            m_Npc_AI = GetComponentInParent<Npc_AI>();
        }
        m_Animation = GetComponent<Animation>();
    }

    /// <summary>
    /// Runs after inspector values are applied, so the howl settings are final here; it only ever
    /// turns bUseEmptyAttack on, never off.
    /// </summary>
    void Start()
    {
        if (howl_01.bUseCurentAnimation&& howl_02.bUseCurentAnimation)
        {
            bUseEmptyAttack = true;
        }
    }

    #endregion

    #region анимации
    void Update()
    {
        if (animationState != null)
        {
            animationState();
        }
    }

    /// <summary>
    /// Called every frame while this idle plays; once it passes the threshold a new idle is drawn,
    /// which may be the same one, restarting it with a cross-fade.
    /// </summary>
    public void Idle_01()
    {
        if (m_Animation[idle_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
        }

    }

    public void Idle_02()
    {
        if (m_Animation[idle_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
        }
    }

    public void Look_around()
    {
        if (m_Animation[look_around.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
        }

    }

    /// <summary>
    /// Restores bFreeForAttack as well as chaining to idle, because SetRandomAttack can start this
    /// howl in place of an attack after clearing that flag.
    /// </summary>
    public void Howl_01()
    {
        if (m_Animation[howl_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
            bFreeForAttack = true;
        }
    }
    
    public void Howl_02()
    {
        if (m_Animation[howl_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
            bFreeForAttack = true;
        }
    }
    
    /// <summary>
    /// The movement handlers do nothing, so walk and run clips keep playing until another state
    /// replaces them.
    /// </summary>
    public void Walk_silent()
    {
        
    }

    public void Walk()
    {
 
    }

    public void Run()
    {
   
    }

    public void Run_fast()
    {
   
    }

    /// <summary>
    /// Only releases the attack gate; the clip then plays on until the AI sends another state, such
    /// as NPC_AI_AFTER_ATTACK, which starts an idle.
    /// </summary>
    public void Attack_01()
    {
        if (m_Animation[attack_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            bFreeForAttack = true;
        }
    }

    public void Attack_02()
    {
        if (m_Animation[attack_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            bFreeForAttack = true;
        }
    }

    public void Far_attack_01()
    {
        if (m_Animation[far_attack_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            bFreeForFarAttack = true;
        }
    }

    public void Get_demage_01()
    {
        if (m_Animation[get_demage_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            bFreeForGetDemage = true;
        }
    }

    public void Get_demage_02()
    {
        if (m_Animation[get_demage_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            bFreeForGetDemage = true;
        }
    }

    /// <summary>
    /// Once past the threshold, bFreeForDeath is set back to true and all playback on the component
    /// is stopped.
    /// </summary>
    public void Death_01()
    {
        if (m_Animation[death_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            bFreeForDeath = true;
            m_Animation.Stop();
        }
    }

    public void Death_02()
    {
        if (m_Animation[death_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            bFreeForDeath = true;
            m_Animation.Stop();
        }
    }

    /// <summary>
    /// When finished, marks the dig-out as done and moves straight to a random idle.
    /// </summary>
    public void Dig_out()
    {
        if (m_Animation[dig_out.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            bDigOutComplite = true;
            SetRandomIdle();
        }
    }

    public void Reset_dig_out()
    {
        
    }
    #endregion

    #region Set State
    /// <summary>
    /// Takes the AI's new state and starts the matching clip, sound and handler. States whose clip
    /// is disabled leave the current animation running, except howl and look-around, which fall
    /// back to a random idle; DEFAULT, TRIGGER, DISABLE and WIN change nothing.
    /// </summary>
    public void SetNpcAiAnimState(enum_NpcAiState en_CurentNpcAiState)
    {
        Debug.Log(en_CurentNpcAiState.ToString());

        switch (en_CurentNpcAiState)
        {
            case enum_NpcAiState.NPC_AI_DEFAULT:
                break;
            case enum_NpcAiState.NPC_AI_PATROL:
                // Patrol and hunt-walk share the walk clip.
                if (walk.bUseCurentAnimation){
                    SetAnimation(walk);
                    SetAnimatioHandle(Walk);
                }
                break;
            case enum_NpcAiState.NPC_AI_HOWL:
                // This state only ever uses howl_01; howl_02 is reached only through
                // SetRandomAttack.
                if (howl_01.bUseCurentAnimation)
                {
                    SetAnimation(howl_01);
                    SetAnimatioHandle(Howl_01);
                    m_EnemyAudioFX.PlayHowl_FX();
                }
                else
                {
                    SetRandomIdle();
                }
                break;
            case enum_NpcAiState.NPC_AI_WAIT:
                SetRandomIdle();
                Debug.Log("!!! NPC_AI_WAIT");
                break;
            case enum_NpcAiState.NPC_AI_DIG_OUT:
                if (dig_out.bUseCurentAnimation)
                {
                    // SetAnimation clears animationState, so SetAnimatioHandle must come after it
                    // or the handler would be lost.
                    SetAnimation(dig_out);
                    SetAnimatioHandle(Dig_out);
                    m_EnemyAudioFX.PlayDigOut_FX();
                }
                break;
            case enum_NpcAiState.NPC_AI_LOOK_AROUND:
                if (look_around.bUseCurentAnimation)
                {
                    SetAnimation(look_around);
                    SetAnimatioHandle(Look_around);
                }
                else
                {
                    SetRandomIdle();
                }
                break;
            case enum_NpcAiState.NPC_AI_HUNT_SILENT:
                if (walk_silent.bUseCurentAnimation)
                {
                    SetAnimation(walk_silent);
                    SetAnimatioHandle(Walk_silent);
                }
                break;
            case enum_NpcAiState.NPC_AI_HUNT_WALK:
                if (walk.bUseCurentAnimation)
                {
                    SetAnimation(walk);
                    SetAnimatioHandle(Walk);
                }
                break;
            case enum_NpcAiState.NPC_AI_HUNT_RUN:
                if (run.bUseCurentAnimation)
                {
                    SetAnimation(run);
                    SetAnimatioHandle(Run);
                }
                break;
            case enum_NpcAiState.NPC_AI_LASH_OUT:
                if (run_fast.bUseCurentAnimation)
                {
                    SetAnimation(run_fast);
                    SetAnimatioHandle(Run_fast);
                }
                break;
            case enum_NpcAiState.NPC_AI_ATTACK:
                // Plain and power attacks use the same random picker and the same gate, so a
                // request while an attack or attack-howl is still running is dropped.
                if (bFreeForAttack)
                {
                    SetRandomAttack();
                }
                break;
            case enum_NpcAiState.NPC_AI_AFTER_ATTACK:
                SetRandomIdle();
                break;
            case enum_NpcAiState.NPC_AI_POWER_ATTACK:
                if (bFreeForAttack)
                {
                    SetRandomAttack();
                }
                break;
            case enum_NpcAiState.NPC_AI_FAR_ATTACK:
                // The far attack has its own gate, so it can start while bFreeForAttack is false.
                if (bFreeForFarAttack)
                {
                    SetAnimation(far_attack_01);
                    SetAnimatioHandle(Far_attack_01);
                    bFreeForFarAttack = false;
                    m_EnemyAudioFX.PlayFarShot_FX();
                }
                break;
            case enum_NpcAiState.NPC_AI_TRIGGER:
                break;
            case enum_NpcAiState.NPC_AI_GET_DAMAGE:
                if (bFreeForGetDemage)
                {
                    SetGetDemage();
                    m_EnemyAudioFX.PlayHit_FX();
                }
                break;
            case enum_NpcAiState.NPC_AI_DEATH:
                // Both death states use the same picker; the gate keeps repeated death states from
                // restarting the clip and sound while it plays.
                if (bFreeForDeath)
                {
                    SetRandomDeath();
                    m_EnemyAudioFX.PlayDeat_FX();
                }
                break;
            case enum_NpcAiState.NPC_AI_DEATH_FLY:
                if (bFreeForDeath)
                {
                    SetRandomDeath();
                    m_EnemyAudioFX.PlayDeat_FX();
                }
                break;
            case enum_NpcAiState.NPC_AI_DISABLE:
                break;
            case enum_NpcAiState.NPC_AI_WIN:
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Plays the reset clip at once with Play instead of a cross-fade and leaves animationState
    /// unchanged, so the previous handler keeps polling its own clip.
    /// </summary>
    public void ResetDigOut()
    {
        Debug.Log("ResetDigOut");
        if (reset_dig_out.bUseCurentAnimation)
        {
            m_Animation.Play(reset_dig_out.s_AnimationName);
        }

    }

    /// <summary>
    /// Each of these forwards to a single sound on m_EnemyAudioFX.
    /// </summary>
    public void SetStepFx()
    {
        m_EnemyAudioFX.PlayFootSteps_FX();
    }

    public void SetAngryFx()
    {
        m_EnemyAudioFX.PlayAngry_FX();
    }

    public void SetLashOutFx()
    {
        m_EnemyAudioFX.PlayLashOut_FX();
    }

    public void SetAttackFx()
    {
        m_EnemyAudioFX.PlayAtack_FX();
    }

    #region индивидуальные установки
    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so Range(0, 2) returns 0 or 1 with equal
    /// chance and the default branch never runs.
    /// </summary>
    public void SetRandomIdle()
    {
        bFreeForAttack = bFreeForFarAttack = bFreeForGetDemage = true;
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                animationState = Idle_01;
                m_Animation.CrossFade(idle_01.s_AnimationName, f_CrossFadeTime);
                m_Animation[idle_01.s_AnimationName].speed = idle_01.speedAnimation;
                Debug.Log(idle_01.s_AnimationName);
                break;
            case 1:
                animationState = Idle_02;
                m_Animation.CrossFade(idle_02.s_AnimationName, f_CrossFadeTime);
                m_Animation[idle_02.s_AnimationName].speed = idle_02.speedAnimation;
                Debug.Log(idle_02.s_AnimationName);
                break;
            default:
                break;
        }
    }

    public void SetGetDemage()
    {
        // Cleared before the pick, so further hits are ignored until Get_demage_01 or
        // Get_demage_02 reports the reaction finished. An attack it cuts short is free again.
        bFreeForAttack = bFreeForFarAttack = true;
        bFreeForGetDemage = false;
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                animationState = Get_demage_01;
                // Half the normal blend, so with 0.2 the hit reaction takes over in 0.1 seconds.
                m_Animation.CrossFade(get_demage_01.s_AnimationName, f_CrossFadeTime/2);
                m_Animation[get_demage_01.s_AnimationName].speed = get_demage_01.speedAnimation;
                break;
            case 1:
                animationState = Get_demage_02;
                m_Animation.CrossFade(get_demage_02.s_AnimationName, f_CrossFadeTime/2);
                m_Animation[get_demage_02.s_AnimationName].speed = get_demage_02.speedAnimation;
                break;
            default:
                break;
        }
    }

    public void SetRandomAttack()
    {
        bFreeForGetDemage = bFreeForFarAttack = true;
        bFreeForAttack = false;

        // Worked draw: with howls off the range is 0 to 1, both real attacks; with howls on and
        // the last pick an attack, Range(0, 4) gives 0 to 3, a 50 percent chance of a howl; right
        // after a howl the range drops back to 0 to 1.
        int i_RandomMax = 2;
        if (bUseEmptyAttack)
        {
            if (!bLastAttackWasEmpty)
            {
                i_RandomMax = 4;
            }

        }


        switch (UnityEngine.Random.Range(0, i_RandomMax))
        {
            case 0:

                m_Animation.CrossFade(attack_01.s_AnimationName, f_CrossFadeTime);
                animationState = Attack_01;
                m_Animation[attack_01.s_AnimationName].speed = attack_01.speedAnimation;
                bLastAttackWasEmpty = false;

                break;
            case 1:

                m_Animation.CrossFade(attack_02.s_AnimationName, f_CrossFadeTime);
                animationState = Attack_02;
                m_Animation[attack_02.s_AnimationName].speed = attack_02.speedAnimation;
                bLastAttackWasEmpty = false;

                break;
            case 2:

                m_Animation.CrossFade(howl_01.s_AnimationName, f_CrossFadeTime);
                animationState = Howl_01;
                m_Animation[howl_01.s_AnimationName].speed = howl_01.speedAnimation;
                // Unlike a real attack, a howl picked here also writes bUseAttack and
                // fTimeCounter_01 on the AI and plays the howl sound.
                m_Npc_AI.bUseAttack = false;
                m_Npc_AI.fTimeCounter_01 = -4;
                m_EnemyAudioFX.PlayHowl_FX();
                bLastAttackWasEmpty = true;
                break;
            case 3:

                m_Animation.CrossFade(howl_02.s_AnimationName, f_CrossFadeTime);
                animationState = Howl_02;
                m_Animation[howl_02.s_AnimationName].speed = howl_02.speedAnimation;
                m_Npc_AI.bUseAttack = false;
                m_EnemyAudioFX.PlayHowl_FX();
                m_Npc_AI.fTimeCounter_01 = -4;
                bLastAttackWasEmpty = true;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Clears bFreeForDeath first, so further death requests are ignored while the chosen death
    /// clip plays.
    /// </summary>
    public void SetRandomDeath()
    {
        bFreeForDeath = false;
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                animationState = Death_01;
                m_Animation.CrossFade(death_01.s_AnimationName, f_CrossFadeTime);
                m_Animation[death_01.s_AnimationName].speed = death_01.speedAnimation;
                break;
            case 1:
                animationState = Death_02;
                m_Animation.CrossFade(death_02.s_AnimationName, f_CrossFadeTime);
                m_Animation[death_02.s_AnimationName].speed = death_02.speedAnimation;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Starts a clip at its configured speed, frees the gates of the clip it replaces and clears the
    /// handler, so callers that need per-frame checks must follow up with SetAnimatioHandle.
    /// </summary>
    public void SetAnimation(AnimationSet CurAnimSet)
    {
        Debug.Log(CurAnimSet.s_AnimationName);
        bFreeForAttack = bFreeForFarAttack = bFreeForGetDemage = true;
        m_Animation.CrossFade(CurAnimSet.s_AnimationName, f_CrossFadeTime);
        m_Animation[CurAnimSet.s_AnimationName].speed = CurAnimSet.speedAnimation;
        animationState = null;
    }

    public void SetAnimatioHandle(AnimationHandle CurentAnimationState)
    {
        animationState = CurentAnimationState;
    }
    #endregion

    #endregion

}
