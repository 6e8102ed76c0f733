/*
 * Keeps the player's weapons and decides which one is in hand. Start prepares every weapon with
 * SetupWeapon, which puts it away and deactivates it, and marks the weapon at i_CurentWeapon to be
 * taken out. While the player lives, Update takes out a marked weapon once the one in hand is put
 * away: it deactivates the old object, activates the new one and calls WeaponShow on the next
 * frame, after the weapon's own Start has run. AddWeapon, reached through FPS_AmmunitionManager
 * when a weapon is picked up, marks that weapon and puts the one in hand away. When
 * en_WeaponManager becomes WEAPON_MANAGER_DEAD, Update puts the weapon in hand away and does
 * nothing more.
 */
using UnityEngine;

public class FPS_WeaponManager : MonoBehaviour
{
    /// <summary>
    /// Starts in the enum's first state, the living one; PlayerDemage sets WEAPON_MANAGER_DEAD when
    /// the player dies, and Update reacts on its next run.
    /// </summary>
    public enum_WeaponManager en_WeaponManager;
    public Fps_Weapon[] m_Weapon;                   // The player's weapons
    public int i_CurentWeapon = 0;                  // Index in m_Weapon of the weapon in hand
    /// <summary>
    /// Index of the weapon to take out once the one in hand is put away; -1 when none waits.
    /// </summary>
    private int i_NextWeapon = -1;
    /// <summary>
    /// Set when a weapon object is activated; WeaponShow follows on the next Update, because the
    /// weapon caches its animator and sound components in its own Start.
    /// </summary>
    private bool b_ShowWeapon = false;

    void Start()
    {
        for (int i = 0; i < m_Weapon.Length; i++)
        {
            m_Weapon[i].SetupWeapon();
        }
        i_NextWeapon = i_CurentWeapon;
    }

    void Update()
    {
        if (en_WeaponManager == enum_WeaponManager.WEAPON_MANAGER_DEAD)
        {
            // Put the weapon in hand away, unless it is already away or going there; after that
            // this branch finds it hidden and nothing else runs.
            if (m_Weapon[i_CurentWeapon].en_WeaponState != Fps_Weapon.enumWeaponState.WEAPON_DISABLE &&
                m_Weapon[i_CurentWeapon].en_WeaponState != Fps_Weapon.enumWeaponState.WEAPON_HIDE)
            {
                m_Weapon[i_CurentWeapon].WeaponHide();
            }
            return;
        }

        if (b_ShowWeapon == true)
        {
            b_ShowWeapon = false;
            m_Weapon[i_CurentWeapon].WeaponShow();
        }
        // Swap weapons once the one in hand has finished hiding
        if (i_NextWeapon >= 0 && m_Weapon[i_CurentWeapon].en_WeaponState == Fps_Weapon.enumWeaponState.WEAPON_DISABLE)
        {
            m_Weapon[i_CurentWeapon].gameObject.SetActive(false);
            i_CurentWeapon = i_NextWeapon;
            i_NextWeapon = -1;
            m_Weapon[i_CurentWeapon].gameObject.SetActive(true);
            b_ShowWeapon = true;
        }
    }

    // Take a picked-up weapon in hand, putting away the one there
    public void AddWeapon(enum_Weapon en_Weapon)
    {
        if (en_WeaponManager == enum_WeaponManager.WEAPON_MANAGER_DEAD)
        {
            return;
        }
        for (int i = 0; i < m_Weapon.Length; i++)
        {
            if (m_Weapon[i].en_WeaponType == en_Weapon)
            {
                // Already in hand, with no other weapon waiting
                if (i == i_CurentWeapon && i_NextWeapon < 0)
                {
                    return;
                }
                i_NextWeapon = i;
                // A weapon activated but not yet shown is swapped at once
                b_ShowWeapon = false;
                if (m_Weapon[i_CurentWeapon].en_WeaponState != Fps_Weapon.enumWeaponState.WEAPON_DISABLE &&
                    m_Weapon[i_CurentWeapon].en_WeaponState != Fps_Weapon.enumWeaponState.WEAPON_HIDE)
                {
                    m_Weapon[i_CurentWeapon].WeaponHide();
                }
                return;
            }
        }
    }
}
