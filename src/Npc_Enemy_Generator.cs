/*
 * Spawns enemy waves and opens gates once started, either by any collider entering the zone or
 * automatically. StartTheTasks arms every wave and splits fTotalGeneratioinTime into per-wave
 * spawn intervals. Update then spawns each wave's start group once, spawns one more enemy per wave
 * each interval, and opens the listed gates one by one. fTotalGeneratioinTime doubles as the
 * countdown: when it drops below zero, spawning stops and m_NextObjecyActivate is switched on.
 */
using UnityEngine;

[System.Serializable]
public class EnemyWave
{
    /// <summary>
    /// Divides the remaining generation time into spawn intervals; zero or less turns off timed
    /// spawning for this wave.
    /// </summary>
    public int iNpc_Number = 10;
    public GameObject m_EnemyPrefab;
    public Npc_GeneratingPlace m_NpcGeneratingPlace;
    public float fDeltaTime;
    public float fTimeNpcLaunch;
    /// <summary>
    /// Size of the group spawned together on the first generating frame.
    /// </summary>
    public int iNpc_StartLaunch;
    public bool bUseStartLaunch;
    public bool bUseWaveLaunch;
}

public class Npc_Enemy_Generator : MonoBehaviour
{
    public EnemyWave[] m_EnemyWave;
    public GameObject[] m_GateList;
    public float f_GateTime;
    public float fTotalGeneratioinTime = 60;
    public float f_OpenGateDelay = 0.5f;
    public bool b_OpenGate;
    /// <summary>
    /// Gate count taken from m_GateList, and the index of the next gate to open.
    /// </summary>
    int i_NumGate;
    int i_GateCounter;

    int i_NumEnemyWave;


    public bool b_TriggerOn;
    public bool b_Generating;

    public AudioSource m_AudioSource;

    public bool b_AutoStart;

    public Vector3 vNpcPosition;

    public GameObject m_NextObjecyActivate;

	void Start ()
    {
        // Hides the marker mesh, so at runtime the zone is only a trigger volume.
        GetComponent<MeshRenderer>().enabled = false;
        if (m_AudioSource==null)
        {
            m_AudioSource = GetComponent<AudioSource>();
        }
        if (m_GateList != null)
        {
            i_NumGate = m_GateList.Length;
        }
        // Requires m_EnemyWave to be assigned; an empty array simply spawns nothing.
        i_NumEnemyWave = m_EnemyWave.Length;
        if (b_AutoStart)
        {
            StartTheTasks();
        }
    }
	
	void Update ()
    {
        if (b_Generating)
        {
            fTotalGeneratioinTime -= Time.deltaTime;
            for (int j = 0; j < i_NumEnemyWave; j++)
            {
                if (m_EnemyWave[j].bUseStartLaunch)
                {
                    for (int i = 0; i < m_EnemyWave[j].iNpc_StartLaunch; i++)
                    {
                        // Each enemy gets its own random point, is warped so its NavMeshAgent sits
                        // on that spot, and has its Npc_AI detection distance set to 400.
                        vNpcPosition = m_EnemyWave[j].m_NpcGeneratingPlace.GetPosition();
                        GameObject NpcEnemy = Instantiate(m_EnemyWave[j].m_EnemyPrefab, vNpcPosition, Quaternion.identity);
                        NpcEnemy.GetComponent<UnityEngine.AI.NavMeshAgent>().Warp(vNpcPosition);
                        NpcEnemy.GetComponent<Npc_AI>().fFullDetectionDist = 400;
                    }
                    // Cleared so the start group is spawned only once.
                    m_EnemyWave[j].bUseStartLaunch = false;
                }

                if (m_EnemyWave[j].bUseWaveLaunch)
                {
                    if (m_EnemyWave[j].fTimeNpcLaunch< Time.time)
                    {
                        // The next launch time is set before spawning, so at most one enemy per
                        // wave is spawned per frame, even after a long frame.
                        m_EnemyWave[j].fTimeNpcLaunch = Time.time + m_EnemyWave[j].fDeltaTime;
                        vNpcPosition = m_EnemyWave[j].m_NpcGeneratingPlace.GetPosition();
                        GameObject NpcEnemy = Instantiate(m_EnemyWave[j].m_EnemyPrefab, vNpcPosition, Quaternion.identity);
                        NpcEnemy.GetComponent<UnityEngine.AI.NavMeshAgent>().Warp(vNpcPosition);
                        NpcEnemy.GetComponent<Npc_AI>().fFullDetectionDist = 400;
                    }
                }
            }
            if (fTotalGeneratioinTime<0)
            {
                b_Generating = false;
                if (m_NextObjecyActivate!=null)
                {
                    m_NextObjecyActivate.SetActive(true);
                }
            }
        }

        // Null gate entries are skipped but still counted, so each slot still costs one
        // f_OpenGateDelay; real gate objects must carry InteractObject.
        if (b_OpenGate && f_GateTime < Time.time)
        {
            
            if (m_GateList[i_GateCounter] != null)
            {
                m_GateList[i_GateCounter].GetComponent<InteractObject>().UseObject();
            }
            i_GateCounter++;
            f_GateTime = Time.time + f_OpenGateDelay;
            if (i_GateCounter == i_NumGate)
            {
                b_OpenGate = false;
            }
        }
    }

    /// <summary>
    /// Any collider starts it, with no tag check; b_TriggerOn makes it one-shot, including after an
    /// auto-start.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Trigger On");
        if (!b_TriggerOn)
        {
            StartTheTasks();
        }
    }

    void StartTheTasks()
    {
        b_TriggerOn = true;
        b_Generating = true;
        if (i_NumGate > 0)
        {
            b_OpenGate = true;
        }
        // The first gate opens one delay after the start.
        f_GateTime = Time.time + f_OpenGateDelay;
        if (m_AudioSource != null)
        {
            m_AudioSource.volume = GameParameter.instace.fSoundVolume;
            m_AudioSource.Play();
        }

        for (int j = 0; j < i_NumEnemyWave; j++)
        {
            if (m_EnemyWave[j].iNpc_StartLaunch > 0)
            {
                m_EnemyWave[j].bUseStartLaunch = true;
            }

            if (m_EnemyWave[j].iNpc_Number > 0)
            {
                m_EnemyWave[j].bUseWaveLaunch = true;
                // Worked example with 60 s and waves of 10 and 5: the first interval is 60 / 10 =
                // 6 and the total drops to 54; the second is 54 / 5 = 10.8 and the total drops to
                // 43.2, which is the countdown Update then runs down.
                m_EnemyWave[j].fDeltaTime = fTotalGeneratioinTime / m_EnemyWave[j].iNpc_Number;
                m_EnemyWave[j].fTimeNpcLaunch = Time.time + m_EnemyWave[j].fDeltaTime;
                fTotalGeneratioinTime -= m_EnemyWave[j].fDeltaTime;
            }
        }
    }

}
