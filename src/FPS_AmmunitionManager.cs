/*
 * Holds the player's ammunition and hands out what pick-ups give, reached through the static
 * instace. m_ShellCatalog keeps one entry per enum_Shell value: rounds in the clip, the clip size,
 * the reserve and the reserve's ceiling; weapons read and write the entry of their shell type, and
 * i_CurentShell names the entry of the weapon in hand for the HUD. AddShell fills a reserve up to
 * its ceiling, AddEquipment raises life or armour up to its maximum, AddWeapon passes a weapon to
 * the weapon manager and ErrorGet plays the refusal sound. Start reads each reserve from the
 * current player's iAmmo_ fields (entry 0 from iAmmo_00, entry 1 from iAmmo_01), and
 * SaveAmmunition writes them back there as a level ends.
 */
using UnityEngine;

public enum enum_Equipment                      // Equipment handed out by AddEquipment
{
    EQUIPMENT_LIFE = 0,                         // Life points
    EQUIPMENT_ARMOUR = 1                        // Armour
};

public class FPS_AmmunitionManager : MonoBehaviour
{
    /// <summary>
    /// One catalog entry: the clip and the reserve of one shell type.
    /// </summary>
    [System.Serializable]
    public class ShellSet
    {
        public int i_RemainShellInClip;         // Rounds in the clip
        public int i_MaxShellInClip;            // Clip size
        public int i_TotalShell;                // Rounds in reserve
        public int i_MaxTotalShell;             // Reserve ceiling
    }

    /// <summary>
    /// Set by Awake; weapons, pick-ups and the HUD read it without a null check.
    /// </summary>
    public static FPS_AmmunitionManager instace = null;

    /// <summary>
    /// Indexed by the integer value of enum_Shell (NORMAL_BULLET 0, GRENADE 1).
    /// </summary>
    public ShellSet[] m_ShellCatalog;
    public int i_CurentShell = 0;               // Catalog entry of the weapon in hand, set by WeaponShow
    public FPS_WeaponManager m_WeaponManager;   // The player's weapons

    public int i_MaxLife = 100;                 // Life that AddEquipment does not go beyond
    public int i_LifeInPack = 25;               // Life one pick-up gives
    public int i_MaxArmour = 100;               // Armour that AddEquipment does not go beyond
    public int i_ArmourInPack = 25;             // Armour one pick-up gives

    public AudioSource Ammunition_FX;           // Source for the refusal sound
    public AudioClip s_ErrorGet_FX;             // Refusal sound

    void Awake()
    {
        instace = this;
        if (m_WeaponManager == null)
        {
            m_WeaponManager = GetComponent<FPS_WeaponManager>();
        }
        if (Ammunition_FX == null)
        {
            Ammunition_FX = GetComponent<AudioSource>();
        }
    }

    void Start()
    {
        // Reserves carried over from the last level, or the profile's starting values.
        m_ShellCatalog[(int)enum_Shell.NORMAL_BULLET].i_TotalShell = ProFile.str_PlayerData.iAmmo_00;
        m_ShellCatalog[(int)enum_Shell.GRENADE].i_TotalShell = ProFile.str_PlayerData.iAmmo_01;
    }

    // Add rounds to the reserve; false when the reserve is already full
    public bool AddShell(enum_Shell en_Shell, int iNumShell)
    {
        ShellSet m_Shell = m_ShellCatalog[(int)en_Shell];
        if (m_Shell.i_TotalShell >= m_Shell.i_MaxTotalShell)
        {
            return false;
        }
        // For example, 90 in reserve with a ceiling of 100 and a pick-up of 20 gives 100.
        m_Shell.i_TotalShell += iNumShell;
        if (m_Shell.i_TotalShell > m_Shell.i_MaxTotalShell)
        {
            m_Shell.i_TotalShell = m_Shell.i_MaxTotalShell;
        }
        GameParameter.instace.bUpdateHudWeapon = true;
        return true;
    }

    // Raise life or armour; false when it is already full
    public bool AddEquipment(enum_Equipment en_Equipment)
    {
        switch (en_Equipment)
        {
            case enum_Equipment.EQUIPMENT_LIFE:
                if (GameParameter.instace.iLifePoint >= i_MaxLife)
                {
                    return false;
                }
                GameParameter.instace.iLifePoint += i_LifeInPack;
                if (GameParameter.instace.iLifePoint > i_MaxLife)
                {
                    GameParameter.instace.iLifePoint = i_MaxLife;
                }
                GameParameter.instace.bUpdateLife = true;
                break;

            case enum_Equipment.EQUIPMENT_ARMOUR:
                if (GameParameter.instace.iArmour >= i_MaxArmour)
                {
                    return false;
                }
                GameParameter.instace.iArmour += i_ArmourInPack;
                if (GameParameter.instace.iArmour > i_MaxArmour)
                {
                    GameParameter.instace.iArmour = i_MaxArmour;
                }
                break;
        }
        GameParameter.instace.bUpdateHud = true;
        return true;
    }

    // Hand a picked-up weapon to the weapon manager, which takes it in hand
    public void AddWeapon(enum_Weapon en_Weapon)
    {
        m_WeaponManager.AddWeapon(en_Weapon);
    }

    // Refusal sound, when a pick-up is not needed
    public void ErrorGet()
    {
        if (Ammunition_FX != null && s_ErrorGet_FX != null)
        {
            Ammunition_FX.volume = GameParameter.instace.fSoundVolume;
            Ammunition_FX.clip = s_ErrorGet_FX;
            Ammunition_FX.PlayOneShot(Ammunition_FX.clip);
        }
    }

    // Write the reserves into the current player's data; ProFile.SaveCurentPlayer must follow
    public void SaveAmmunition()
    {
        ProFile.str_PlayerData.iAmmo_00 = m_ShellCatalog[(int)enum_Shell.NORMAL_BULLET].i_TotalShell;
        ProFile.str_PlayerData.iAmmo_01 = m_ShellCatalog[(int)enum_Shell.GRENADE].i_TotalShell;
    }
}
