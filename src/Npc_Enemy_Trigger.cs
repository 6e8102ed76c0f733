/*
 * Activates m_ObjectInfluence the first time a Player-tagged collider enters this hidden zone;
 * later entries do nothing.
 */
using UnityEngine;

public class Npc_Enemy_Trigger : MonoBehaviour
{
    public bool b_TriggerOn;
    public GameObject m_ObjectInfluence;
    
	void Start ()
    {
        GetComponent<MeshRenderer>().enabled = false;
    }
	
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            Debug.Log("Trigger On");
            // b_TriggerOn is never reset, so activation happens once.
            if (!b_TriggerOn)
            {
                b_TriggerOn = true;
                if (m_ObjectInfluence != null)
                {
                    m_ObjectInfluence.SetActive(true);
                }
            }
        }
    }

}
