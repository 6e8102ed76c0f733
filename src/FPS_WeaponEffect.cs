/*
 * The physical and visible side of one weapon's shots, called by Fps_Weapon. SpawnProjectiles fires
 * normal bullets as rays from the main camera along the view, each turned by a random angle of up
 * to the given spread and reaching f_Range; a ray that meets an enemy hit box (layer 15) or an
 * explosive (layer 19) hands it f_Damage, and an impact effect, when set, appears where it hits.
 * Grenades are spawned as the projectile prefab at the muzzle, facing along the view. SpawnSlug
 * spawns a visible bullet prefab at the muzzle, Shoot plays the muzzle flash and kicks the weapon
 * back, which Update eases out again, and SpawnUsedShell drops a shell case at a given place.
 */
using UnityEngine;

public class FPS_WeaponEffect : MonoBehaviour
{
    public GameObject m_MainCamera;             // The view that bullets leave from; found by name when not set
    public Transform m_Muzzle;                  // Where projectiles and slugs appear; the weapon itself when not set
    public float f_Range = 100f;                // Reach of a bullet ray
    public float f_Damage = 10f;                // Damage of one bullet
    public GameObject m_ImpactEffect;           // Spawned where a bullet hits, facing out of the surface
    public GameObject m_Projectile;             // Grenade prefab (GrenadeGun)
    public GameObject m_Slug;                   // Visible bullet prefab
    public GameObject m_UsedShell;              // Ejected shell-case prefab
    public ParticleSystem m_MuzzleFlash;        // Muzzle flash
    public float f_RecoilDistance = 0.05f;      // How far a shot kicks the weapon back
    public float f_RecoilReturn = 0.5f;         // Speed of the return, in local units per second

    /// <summary>
    /// Part of the weapon's local position that is still kick; Update moves it back toward zero.
    /// Fps_Weapon's aiming also moves the local position, so the kick is added and removed as an
    /// offset rather than by setting the position.
    /// </summary>
    private Vector3 v_RecoilOffset;

    void Start()
    {
        // Found the same way as in Fps_Weapon when not assigned in the Inspector.
        if (m_MainCamera == null)
        {
            m_MainCamera = GameObject.Find("MainCamera");
        }
        if (m_Muzzle == null)
        {
            m_Muzzle = transform;
        }
    }

    void Update()
    {
        // Ease the recoil kick out
        if (v_RecoilOffset != Vector3.zero)
        {
            Vector3 v_NewOffset = Vector3.MoveTowards(v_RecoilOffset, Vector3.zero, f_RecoilReturn * Time.deltaTime);
            transform.localPosition += v_NewOffset - v_RecoilOffset;
            v_RecoilOffset = v_NewOffset;
        }
    }

    // Fire iCount bullets or grenades, by the catalog entry iShellId
    public void SpawnProjectiles(int iCount, float fSpread, int iShellId)
    {
        for (int i = 0; i < iCount; i++)
        {
            switch ((enum_Shell)iShellId)
            {
                case enum_Shell.NORMAL_BULLET:
                    RaycastHit m_Hit;
                    if (Physics.Raycast(m_MainCamera.transform.position, GetSpreadDirection(fSpread), out m_Hit, f_Range))
                    {
                        // Each listed layer expects its own damage component on the hit object.
                        switch (m_Hit.transform.gameObject.layer)
                        {
                            case 15:
                                m_Hit.transform.GetComponent<Npc_EnemyHitBoxes>().GetDamage(f_Damage);
                                break;
                            case 19:
                                m_Hit.transform.GetComponent<ExplosionObject>().SetDemage(f_Damage);
                                break;
                            default:
                                break;
                        }
                        if (m_ImpactEffect != null)
                        {
                            Instantiate(m_ImpactEffect, m_Hit.point, Quaternion.LookRotation(m_Hit.normal));
                        }
                    }
                    break;

                case enum_Shell.GRENADE:
                    if (m_Projectile != null)
                    {
                        // GrenadeGun pushes itself along its own forward axis.
                        Instantiate(m_Projectile, m_Muzzle.position, Quaternion.LookRotation(m_MainCamera.transform.forward));
                    }
                    break;
            }
        }
    }

    // Spawn iCount visible bullets at the muzzle
    public void SpawnSlug(int iCount, float fSpread)
    {
        if (m_Slug != null)
        {
            for (int i = 0; i < iCount; i++)
            {
                Instantiate(m_Slug, m_Muzzle.position, Quaternion.LookRotation(GetSpreadDirection(fSpread)));
            }
        }
    }

    // Muzzle flash and recoil
    public void Shoot()
    {
        if (m_MuzzleFlash != null)
        {
            m_MuzzleFlash.Play();
        }
        Vector3 v_Kick = new Vector3(0f, 0f, -f_RecoilDistance);
        transform.localPosition += v_Kick;
        v_RecoilOffset += v_Kick;
    }

    // Drop a used shell case at the given place
    public void SpawnUsedShell(Transform m_Place)
    {
        if (m_UsedShell != null)
        {
            Instantiate(m_UsedShell, m_Place.position, m_Place.rotation);
        }
    }

    /// <summary>
    /// The view's forward turned by a random angle of up to fSpread degrees about a random axis
    /// square to it; with 0 it is the view's forward.
    /// </summary>
    private Vector3 GetSpreadDirection(float fSpread)
    {
        Vector3 v_Forward = m_MainCamera.transform.forward;
        if (fSpread > 0f)
        {
            Vector3 v_Axis = Quaternion.AngleAxis(Random.Range(0f, 360f), v_Forward) * m_MainCamera.transform.up;
            v_Forward = Quaternion.AngleAxis(Random.Range(0f, fSpread), v_Axis) * v_Forward;
        }
        return v_Forward;
    }
}
