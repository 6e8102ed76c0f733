/*
 * Explosive prop with a life pool drained by SetDemage. A hit that leaves life at zero or above
 * starts burning once, if an ignition effect is set, and Update then drains 10 life per second.
 * When life drops below zero the object explodes: it pushes nearby rigidbodies, damages other
 * explosives, the player and enemy hit boxes with linear falloff, then removes itself or hands
 * removal to an external AI object. Damaged explosives can set off a chain.
 */
using UnityEngine;

public class ExplosionObject : MonoBehaviour
{
    public GameObject m_DestroyEffect;
    public GameObject m_IgnitionEffect;
    public float f_Life = 1;
    public float fExplosionPower = 100;
    public float fExplosionDemage = 200;
    public float fExplosionRadius;

    public GameObject m_ExternalDemolitionObject;

    /// <summary>
    /// Set once and never cleared, so the blast happens at most once even while damage keeps
    /// arriving.
    /// </summary>
    bool bExplode;
    public bool bIgnition;

    void Update()
    {
        if (bIgnition)
        {
            // Burn rate of 10 life per second; with the default life of 1, an ignited object
            // explodes about 0.1 seconds later.
            SetDemage(Time.deltaTime * 10);
        }
    }

    public void SetDemage(float f_CurentDemage)
    {
        f_Life -= f_CurentDemage;

        if ((!bExplode) && (f_Life < 0))
        {
            bExplode = true;
            if (m_DestroyEffect != null)
            {
                Instantiate(m_DestroyEffect, transform.position, transform.rotation);
            }
            if (m_IgnitionEffect != null)
            {
            }
            // A radius of zero skips the blast, which also avoids dividing by it below.
            if (fExplosionRadius > 0)
            {
                Vector3 explosionPos = transform.position;
                Collider[] objectsInRange = Physics.OverlapSphere(explosionPos, fExplosionRadius);
                float distance=0;
                foreach (Collider col in objectsInRange)
                {
                    
                    if (col.GetComponent<Rigidbody>() != null)
                    {
                        distance = Vector3.Distance(explosionPos, col.transform.position);
                        Debug.Log("Distance");
                        Debug.Log(distance);
                        Rigidbody rb = col.GetComponent<Rigidbody>();
                        // The upward modifier of 3 lowers the push origin, so bodies are thrown up
                        // as well as out, and Impulse mode applies the whole force at once.
                        rb.AddExplosionForce(fExplosionPower, explosionPos, fExplosionRadius, 3f, ForceMode.Impulse);
                        // OverlapSphere returns colliders whose bounds touch the sphere, so a
                        // centre can lie beyond the radius; clamping keeps the damage at zero
                        // instead of negative.
                        if (distance> fExplosionRadius)
                        {
                            distance = fExplosionRadius;
                        }
                      
                        // Linear falloff: 200 damage, radius 10 and distance 4 give 200 / 10 × (10
                        // − 4) = 120; at the centre the full 200 applies.
                        float fCurentDemage = fExplosionDemage/ fExplosionRadius;
                        fCurentDemage *= (fExplosionRadius - distance);
                        
                        // The layer decides which component takes the damage, and the object must
                        // carry that component; objects on other layers are only pushed.
                        switch (col.transform.gameObject.layer)
                        {
                            case 19:
                                col.transform.GetComponent<ExplosionObject>().SetDemage(fCurentDemage);
                                break;
                            case 11:
                                col.transform.GetComponent<PlayerDemage>().SetDemage(fCurentDemage);
                                break;
                            case 15:
                                col.transform.GetComponent<Npc_EnemyHitBoxes>().GetDamage(fCurentDemage);
                                break;
                            default:
                                break;
                        }
                    }
                }

            }

            // With an external demolition object set, removal is left to its Npc_AI instead of
            // destroying this object.
            if (m_ExternalDemolitionObject == null)
            {
                TryDestroy();
            }
            else
            {
                m_ExternalDemolitionObject.GetComponent<Npc_AI>().TryDestroy();
            }
        }
        else
        {
            if ((!bIgnition) && (!bExplode) && (m_IgnitionEffect!=null))
            {
                bIgnition = true;
                Instantiate(m_IgnitionEffect, transform.position, transform.rotation, transform);
                
            }
        }
    }

    void TryDestroy()
    {
        // Unity's overloaded null check is true once this component has already been destroyed.
        if (this==null)
        {
            return;
        }
        Destroy(gameObject);
    }
}
