/*
 * Holds game-wide state in one object that survives scene loads. Awake keeps the first instance in
 * the static instace field and destroys any later copy. It then sets the localization language,
 * reads the screen resolutions and applies the saved anti-aliasing and difficulty.
 * SetLevelParametr reloads the current player from ProFile, picks the next scene and resets
 * per-level counters, keys, help and HUD state. Menu scripts reach all of this through instace,
 * and use LoadProgress and SaveProgress to pair player switching and saving with writing the
 * profile.
 */
using UnityEngine;

/// <summary>
/// общие данные игры
/// </summary>
public class GameParameter : MonoBehaviour
{
    /// <summary>
    /// When true, SetLevelParametr picks iReLoadLevel as the next scene instead of the player's
    /// saved level.
    /// </summary>
    public bool bReLoadCurentLevel;
    public int iReLoadLevel = 1;    // уровень который нужно перезагрузить первым если bReLoadCurentLevel = true
    public bool bResetProFile;      // сбрасыват прогресс игры на 0
    public bool bDemoMode;          // режим демо
    public int iGameFail;       // количество попыток проиграть
    public int iTotalEnemy;         // общее колво врагов
    public int iEnemyCounter;       // уничтоженные враги
    public int iTotallSecrets;          // всего найденных секретов
    public int iFoundSecrets;           // найденные секреты
    public int iFoundBonus;
    public int iTotallBonus;
    public float f_TotallTime;          // общее время игры
    public float fSpendTime;            // текущее время игры
    public bool pause;                  // игра на паузе?
    public bool isPlaying;              // идет ли игра?
    public bool isHelpful;              // надо ли показывать подсказки 
    public bool bGameFail;              // статус проиграл
    public bool bGameWin;               // статус выиграл
    public Resolution[] resolutions;
    /// <summary>
    /// Set by the first Awake. Other scripts read it without a null check, so a GameParameter must
    /// be awake before they use it.
    /// </summary>
    public static GameParameter instace = null; // создаем статический экземпляр класса для доступа из любого метода
    /// <summary>
    /// Static, so it outlives scene changes and records that the persistent object already exists.
    /// </summary>
    public static bool b_Created;
    public static structPlayerStatistic str_PlayerStatistic; // player statistic, zeroed by ResetPlayerStatistic
    // опции
    public float fSoundVolume;      // уровень звука эффектов
    public float fMusicVolume;      // уровень звука музыки
    //Task
    public bool bTaskFail;
    public bool bTaskComplite;
    public bool bGameComplite;
    public int iLifePoint;
    public int iArmour;
    public int iScores;
    public bool bSetHit;         // Пошёл Хит. Все показатели мигают.
    public bool bSetSplashDead; // -/-
    [HideInInspector] public bool bUpdateHud; // обновить показания HUD
    // спецэффекты
    public bool bUpdateLife;
    public bool bUpdateHudWeapon; // обновить показатель оружия
    public int iCurentLevel;    // указывает сейчас уровень
    public enum_Language en_Language;
    public bool b_UseChetCode;  // разрешить использование чит кодов
    public bool b_ImmediatelyStartGame;
    public int iDifficulty = 1; // 0 - easy  1- medium 2- hard
    public float fAdjustment_Life = 1.0f; // поправка жизни
    public float fAdjustment_Damage = 1.0f; // поправка дамага - aдекватность убойной силы
    /// <summary>
    /// The scene index that NGUI_ScreenFader passes to SceneManager.LoadScene.
    /// </summary>
    public int i_NextLevel = 1;         // загрузить уровень
    /// <summary>
    /// Needs at least four elements, because SetLevelParametr clears indices 0 to 3.
    /// </summary>
    public bool[] b_KeyList;
   

      void Awake()
    {
        // Because b_Created is static, a copy of this object in a later scene destroys itself
        // instead of replacing instace.
        if (!b_Created)
        {
            instace = this;
            // DontDestroyOnLoad keeps this object and its state across scene loads.
            DontDestroyOnLoad(gameObject);
            b_Created = true;
            iCurentLevel = 0;
            bTaskFail = false;
            bTaskComplite = false;
            // Reset loads the current player, so the anti-aliasing and difficulty read below come
            // from that player's data.
            Reset();

            // Any other language value leaves Localization.language unchanged.
            switch (en_Language)
            {
                case enum_Language.LANGUAGE_EN:
                    Localization.language = "EN";
                    break;

                case enum_Language.LANGUAGE_DE:
                    Localization.language = "DE";
                    break;

                case enum_Language.LANGUAGE_RU:
                    Localization.language = "RU";
                    break;
            }

            resolutions = Screen.resolutions;
            QualitySettings.antiAliasing = ProFile.str_ProFileData.OPTONS_iAntiAliasing;
            iDifficulty = ProFile.str_PlayerData.iDifficult;
            SetDifficultAdjustment();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Сбросить все параметры которые нужно задать заново при новом уровне
    /// </summary>
    public void Reset()
    {
        // Loads the current player, resets the profile if bResetProFile is set in the inspector,
        // then recomputes the level parameters. isPlaying starts as b_ImmediatelyStartGame.
        ProFile.LoadCurentPlayer();
        
        if (bResetProFile)
        {
            ProFile.ResetProFile();
        }
        
        SetLevelParametr();

        pause = false;
        isPlaying = b_ImmediatelyStartGame;
    }
    /// <summary>
    /// обновить всю статистику
    /// </summary>
    public void SetLevelParametr()
    {
        ProFile.LoadCurentPlayer();
        ChangeSoundVolume();
        iLifePoint = ProFile.str_PlayerData.iCurentLife;
        iCurentLevel = ProFile.str_PlayerData.iCurentLevel;
        f_TotallTime = (float)ProFile.str_PlayerData.fTimeTotal;

        // For example, with bReLoadCurentLevel true and iReLoadLevel 3, scene 3 is picked whatever
        // the player's saved level is.
        if (bReLoadCurentLevel)
        {
            i_NextLevel = iReLoadLevel;
        }else
        {
            i_NextLevel = iCurentLevel;
        }
                    
        // Uses iDifficulty as it currently stands: Awake and LoadProgress take it from the player's
        // slot, and the difficulty popup sets it when the player changes it.
        SetDifficultAdjustment();
        bGameFail = false;
        bGameWin = false;
        iTotalEnemy = 0;
        iEnemyCounter = 0;
        iTotallSecrets = 0;
        iFoundSecrets = 0;
        iFoundBonus = 0;
        iTotallBonus = 0;

        b_KeyList[0] = false;
        b_KeyList[1] = false;
        b_KeyList[2] = false;
        b_KeyList[3] = false;

        // Any nonzero iShowHelp turns help on.
        if ( ProFile.str_PlayerData.iShowHelp == 0)
        {
            isHelpful = false;
 
        }else
        {
            isHelpful = true;
        }

        // Counts which of the nine hint flags equal 1. If any does, help is switched off for both
        // the player data and the session; for example, one set flag makes n equal 1 and clears
        // iShowHelp. This method does not save that change.
        if (isHelpful)
        {
            int n = 0;
            if (ProFile.str_PlayerData.iShowHelpful_01 == 1)
            {
                n++;
            }
            if (ProFile.str_PlayerData.iShowHelpful_02 == 1)
            {
                n++;
            }
            if (ProFile.str_PlayerData.iShowHelpful_03 == 1)
            {
                n++;
            }
            if (ProFile.str_PlayerData.iShowHelpful_04 == 1)
            {
                n++;
            }
            if (ProFile.str_PlayerData.iShowHelpful_05 == 1)
            {
                n++;
            }
            if (ProFile.str_PlayerData.iShowHelpful_06 == 1)
            {
                n++;
            }
            if (ProFile.str_PlayerData.iShowHelpful_07 == 1)
            {
                n++;
            }
            if (ProFile.str_PlayerData.iShowHelpful_08 == 1)
            {
                n++;
            }
            if (ProFile.str_PlayerData.iShowHelpful_09 == 1)
            {
                n++;
            }

            if (n > 0)
            {
                ProFile.str_PlayerData.iShowHelp = 0;
                isHelpful = false;
            }

        }

        // The task flags and score are cleared, and bUpdateHud is set so the HUD redraws with the
        // reset values.
        bTaskFail = false;
        bTaskComplite = false;
        iScores = 0;
        bUpdateHud = true;
        
    }

    void Update()
    {
     
    }
    /// <summary>
    /// функция для перехода в состояние паузы
    /// </summary>
    /// <param name="isPause"></param>
    public void Pause(bool isPause)
    {
        // Only the flag changes here; callers such as NGUI_OpenPanel set Time.timeScale
        // themselves.
        pause = isPause;
    }
    /// <summary>
    /// Продолжить игру
    /// </summary>
    public void Resume()
    {
        pause = false;
    }

    public void ChangeSoundVolume()
    {
        // Copies the profile's stored volumes into the float fields, converting them from their
        // stored type.
        fSoundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
        fMusicVolume = (float)ProFile.str_ProFileData.OPTONS_dMusicVol;
    }

    /// <summary>
    /// сбросить статистику
    /// </summary>
    public void ResetPlayerStatistic()
    {
        // Zeroes every counter of the static str_PlayerStatistic record.
        str_PlayerStatistic.fSpendTime = 0.0f;
        str_PlayerStatistic.iCollectItems = 0;
        str_PlayerStatistic.iCollectExtraItems = 0;
        str_PlayerStatistic.iFoundItems = 0;
        str_PlayerStatistic.iFoundRuneStones = 0;
        str_PlayerStatistic.iFoundParchment = 0;
        str_PlayerStatistic.iCollapseBonus = 0;
        str_PlayerStatistic.iCollapseItems = 0;
        str_PlayerStatistic.iCollapsePest = 0;
    }

    public void LoadProgress(int iCurentPlayer)
    {
        // Sets the current slot first, then loads and saves the profile, so both the load and the
        // save see the new slot.
        ProFile.str_ProFileData.iCurentPlayer = iCurentPlayer;
        ProFile.LoadCurentPlayer();
        iDifficulty = ProFile.str_PlayerData.iDifficult;
        ProFile.SaveProFile();
    }

    public void SaveProgress()
    {
        // Writes the current player's record first, then the shared profile data.
        ProFile.SaveCurentPlayer();
        ProFile.SaveProFile();
    }

    /// <summary>
    /// Выставить регулировку сложности
    /// </summary>
    public void SetDifficultAdjustment()
    {
        // For example, easy gives a life factor of 0.8 and a damage factor of 1.5. Values outside
        // 0 to 2 keep the previous factors.
        switch (iDifficulty)
        {
            case 0: // easy
                fAdjustment_Life = 0.8f;
                fAdjustment_Damage = 1.5f;
                break;
                
            case 1: // medium
                fAdjustment_Life = 1f;
                fAdjustment_Damage = 1f;
                break;

            case 2: // hard
                fAdjustment_Life = 1f;
                fAdjustment_Damage = 0.8f;
                break;
        }
    }

}
