/*
 * Runs once at start: hides its own marker mesh, switches on every object in the first list,
 * switches off every object in the second, and calls UseObject on each entry in the third. Missing
 * lists and null entries are skipped; because disabling runs after enabling, an object in both
 * lists ends up inactive.
 */
using UnityEngine;

public class EnableDisableObjects : MonoBehaviour
{
    public GameObject[] m_EnableObjList;
    public GameObject[] m_DisableObjList;
    public GameObject[] m_OnenDoorList;
	void Start ()
    {
        GetComponent<MeshRenderer>().enabled = false;
        int i ;
        int i_Lenght = 0;

        
        
        if (m_EnableObjList!=null)
        {
            i_Lenght = m_EnableObjList.Length;
            for ( i= 0; i < i_Lenght; i++)
            {
                if (m_EnableObjList[i]!=null)
                {
                    m_EnableObjList[i].SetActive(true);
                }
            }
        }

        if (m_DisableObjList != null)
        {
            i_Lenght = m_DisableObjList.Length;
            for (i = 0; i < i_Lenght; i++)
            {
                if (m_DisableObjList[i] != null)
                {
                    m_DisableObjList[i].SetActive(false);
                }
            }
        }

        if (m_OnenDoorList!=null)
        {
            i_Lenght = m_OnenDoorList.Length;
            for (i = 0; i < i_Lenght; i++)
            {
                if (m_OnenDoorList[i] != null)
                {
                    // Door entries must carry an InteractObject component.
                    m_OnenDoorList[i].GetComponent<InteractObject>().UseObject();
                }
            }
        }
    }
	
}
