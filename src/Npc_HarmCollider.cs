/*
 * Hurts the player once per attack window. SetActive enables the trigger collider for f_ActionTime
 * seconds; the first Player contact applies fDemage through PlayerDemage and closes the window,
 * and Update closes it when time runs out.
 */
using UnityEngine;

public class Npc_HarmCollider : MonoBehaviour
{
    public float f_ActionTime;
    public float f_CurentTime;
    public float fDemage = 10;
    Collider m_CyrentCollider;
    bool b_EnterTriger;
    bool b_Active;

    void Start()
    {
        if (m_CyrentCollider == null)
        {
            m_CyrentCollider = GetComponent<Collider>();
        }
        m_CyrentCollider.enabled = false;
    }

    void Update()
    {
        if (b_Active)
        {
            if (Time.time > f_CurentTime)
            {
                b_Active = false;
                m_CyrentCollider.enabled = false;
            }
        }
    }

    public void SetActive()
    {
        f_CurentTime = Time.time + f_ActionTime;
        b_Active = true;
        m_CyrentCollider.enabled = true;
        // Re-arms the one-hit guard for the new window.
        b_EnterTriger = false;
    }


    void OnTriggerEnter(Collider col)
    {
        if ((col.tag == "Player") && !b_EnterTriger)
        {
            col.GetComponent<PlayerDemage>().SetDemage(fDemage);
            b_Active = false;
            b_EnterTriger=true;
            m_CyrentCollider.enabled = false;
            Debug.Log("!!!! JAW PLAYER");
        }
    }
}
