/*
 * After fDelayTime seconds from level start, plays the optional AudioSource at the current sound
 * volume and enables each listed object, skipping null entries. This happens once. The countdown
 * starts only when the list field is not null.
 */
using UnityEngine;

public class TimeDelayEnable : MonoBehaviour {
	
	//** used to trigger start delay
	private bool b_Active=false;
	
	//** use for time count
	public float fDelayTime;
	
	//** aviable for all User object in scene
	public GameObject[] m_GameObjectList;
	public AudioSource m_AudioSource;
	

	
	// Use this for initialization
	void Start () 
	{
		//** Optional use audio sorce, if is null, try to find it
		if(m_AudioSource==null)
		{
			m_AudioSource=GetComponent<AudioSource>();
		}
		//** if used object in list, enable she
		if(m_GameObjectList!=null)
		{
			b_Active = true;
		}
	}
	
	void Update () 
	{
		if(b_Active)
		{
			// Counts down by frame time. A delay of 2.0 fires on the first frame after two
			// seconds; zero or a negative value fires on the first Update.
			fDelayTime -= Time.deltaTime;
			if (fDelayTime < 0.0f)
			{
				if(m_AudioSource!=null)
				{
					//** Play some effect audio clip
					m_AudioSource.volume=GameParameter.instace.fSoundVolume;
					m_AudioSource.Play();
				}
				
				//** Activate object; you can put some spiders or flash on
				if(m_GameObjectList!=null)
				{
					for(int i=m_GameObjectList.Length,k=0;k<i;k++)
					{
						//** check for null value
						if(m_GameObjectList[k]!=null)
						{
							m_GameObjectList[k].SetActive(true);
						}
					}
				}
				b_Active = false;
			}
		}
	}
}
