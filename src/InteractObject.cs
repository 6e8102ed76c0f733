/*
 * Drives a door or other usable object through a lock, unlock, open and close cycle. ObjectSelect
 * runs when the player selects it: if the shared key list holds the key matching en_LootKey, it
 * clears the lock flag and schedules the lock model to hide after a delay that Update checks
 * against Time.time. UseObject then either plays the lock sound while still locked, or plays open
 * animations on one or both door leaves. On the first opening it also counts a secret and enables
 * the follow-up objects. Closing works only when allowed. SetActivateText shows the locked or
 * activate prompt, and only while the object is closed.
 */
using UnityEngine;

public class InteractObject : MonoBehaviour {
	
	/// <summary>
	/// Starts locked when true. ObjectSelect is the only place that changes it, and it only ever
	/// clears it.
	/// </summary>
	public bool b_ObjectLock=false;
	public bool b_AllowClosing=false;
	/// <summary>
	/// When true, Start adds one to the shared secrets total, and the first opening adds one to the
	/// found count.
	/// </summary>
	public bool b_SecretPlace=false;	
	public GameObject m_Lock;
	public enumLootKeyType en_LootKey;
	/// <summary>
	/// Once ObjectSelect sets this, later selections skip the key check and the lock hiding, so the
	/// unlock sound plays at most once.
	/// </summary>
	public bool b_HideLock=false;
	public bool b_UseHideLockDelay=false;
	/// <summary>
	/// Holds a duration in seconds until ObjectSelect adds Time.time to it; after that it is an
	/// absolute deadline. For example, 0.1 selected at time 12.0 becomes 12.1.
	/// </summary>
	public float fHideLockDelay=0.1f;
	/// <summary>
	/// True picks the Open_180/Close_180 clips, false picks Open_90/Close_90. Each door leaf needs
	/// an Animation component holding those clip names.
	/// </summary>
	public bool bDoor_180_Degrees=true;
	
	//** Activate popup text
	public enumPopUpText en_UnlockText;
	
	//** Used for doors
	public enumPopUpText en_ActivateText;
	
	public GameObject LeftDoor;
	public GameObject RightDoor;
	
	/// <summary>
	/// Hidden in Start and shown on the first successful opening. Neither loop checks elements, so
	/// every entry must be assigned.
	/// </summary>
	public GameObject[] NextObjectActivate;
	
	//** localy variabl  bNextObjectRealize
	private bool bNextObjectRealize;
	
	
	//** Sound fx
	public AudioSource m_ObjectSound;
	public AudioClip s_LockSound;
	public AudioClip s_UnLockSound;
	public AudioClip s_OpenSound;
	public AudioClip s_CloseSound;
	
	//** localy variable, check for is opened 
	private bool b_Open;
	// Use this for initialization
	void Start () 
	{
		// Falls back to an AudioSource on the same object. If there is none, every sound step
		// below is skipped.
		if(m_ObjectSound==null)
		{
			m_ObjectSound=gameObject.GetComponent<AudioSource>();
		}
		
		//** Dissable optional elament which is activate after opening
		if(NextObjectActivate!=null)
		{
			for(int i=NextObjectActivate.Length,k=0;k<i;k++)
			{
				NextObjectActivate[k].SetActive(false);
			}
		}
		
		if (b_SecretPlace)
		{
			// Each secret door registers itself at level start, so the found and total counts
			// include it.
			GameParameter.instace.iTotallSecrets++;	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		//**	Hide lock after selecting and play sound 
		//**	If is locke and player have a key to unlock
		if(b_UseHideLockDelay)
		{
			// Waits until the deadline set in ObjectSelect has passed, then clears the flag on
			// both branches so the hide runs once.
			if (fHideLockDelay<Time.time)
			{
				if(m_Lock!=null)
				{
					b_UseHideLockDelay=false;	
					m_Lock.SetActive(false);
				}
				else
				{
					b_UseHideLockDelay=false;	
				}
			}
		}
	}
	
	//**	Function called to open or close the door
	//**	Open or close the door
	public void UseObject()
	{
		//* Non opened object   
		if (!b_Open)
		{
			//* If is locked
			if(b_ObjectLock)
			{
				// While locked, only the lock sound plays; the door stays shut and b_Open is
				// unchanged.
				if (m_ObjectSound!=null)
				{
					m_ObjectSound.clip=s_LockSound;
					m_ObjectSound.volume=GameParameter.instace.fSoundVolume;
					m_ObjectSound.PlayOneShot(m_ObjectSound.clip);
				}
			}
			else
			{
				//** Play open animation
				if (bDoor_180_Degrees)
				{
					//** Open to 180
					if(LeftDoor!=null)
					{						
						LeftDoor.GetComponent<Animation>().Play("Open_180");
					}
					if(RightDoor!=null)
					{						
						RightDoor.GetComponent<Animation>().Play("Open_180");
					}
				}
				else
				{
					//** Open to 90
					if(LeftDoor!=null)
					{						
						LeftDoor.GetComponent<Animation>().Play("Open_90");
					}
					if(RightDoor!=null)
					{						
						RightDoor.GetComponent<Animation>().Play("Open_90");
					}
				}
				
				//** If is secret, enable gui text
				if (b_SecretPlace)
				{
					// bNextObjectRealize is set just below on the first opening, so reopening a
					// closable secret door does not count it again.
					if(!bNextObjectRealize)
					{
						GameParameter.instace.iFoundSecrets++;
						//** Secret place, change gui text
						GameBarManager.instance.SetPopUpText(enumPopUpText.TEXT_SECRET_PLACE,true,4.0f);
						GameBarManager.instance.SetSecrets();
					}
				}
			//**	After change secret text  set bNextObjectRealize=true; 
				if(!bNextObjectRealize)
				{
					// Must come after the secret check above; set earlier, the secret would never
					// be counted.
					bNextObjectRealize=true;
					//** Activate optional element
					if(NextObjectActivate!=null)
					{
						for(int i=NextObjectActivate.Length,k=0;k<i;k++)
						{
							NextObjectActivate[k].SetActive(true);
						}
					}
				}
				
				//** Play sound
				if (m_ObjectSound!=null)
				{
					m_ObjectSound.clip=s_OpenSound;
					m_ObjectSound.volume=GameParameter.instace.fSoundVolume;
					m_ObjectSound.PlayOneShot(m_ObjectSound.clip);
				}
				
				//** Set open true
				b_Open=true;
				//** If closing is not allowed, disable collider
				if(!b_AllowClosing)
				{
					// A one-way door loses its collider, so the player cannot use it again. This
					// needs a Collider on the object.
					transform.GetComponent<Collider>().enabled=false;
				}
			}
		}
		else
		{
			//* Close the door	
			if (b_AllowClosing)
			{
				//** Close the door animation
				if (bDoor_180_Degrees)
				{
					//** Close to 180
					if(LeftDoor!=null)
					{						
						LeftDoor.GetComponent<Animation>().Play("Close_180");
					}
					if(RightDoor!=null)
					{						
						RightDoor.GetComponent<Animation>().Play("Close_180");
					}
				}
				else
				{
					//** Close to 90
					if(LeftDoor!=null)
					{						
						LeftDoor.GetComponent<Animation>().Play("Close_90");
					}
					if(RightDoor!=null)
					{						
						RightDoor.GetComponent<Animation>().Play("Close_90");
					}
					
				}
				
				//** set b_Open false max
				b_Open=false;
			
				//** Play sound
				if (m_ObjectSound!=null)
				{
					m_ObjectSound.clip=s_CloseSound;
					m_ObjectSound.volume=GameParameter.instace.fSoundVolume;
					m_ObjectSound.PlayOneShot(m_ObjectSound.clip);
				}
			}
		}
	}
	
	//**	Function called when player select an object
	public void ObjectSelect()
	{
		if(!b_HideLock)
		{
			//* If is locked and player have key, change on unlocked 
			int KeyNumber=(int)en_LootKey;
			// The enum value indexes the shared key list directly, so every enumLootKeyType value
			// needs a slot in b_KeyList. PickUpObject sets the same slot.
			if(GameParameter.instace.b_KeyList[KeyNumber])
			{
				b_ObjectLock=false;
			}

			//* If is locked and have lock, trigger for hide lock and play sound
			if(m_Lock!=null&&!b_ObjectLock)
			{
				b_HideLock=true;	
				b_UseHideLockDelay=true;
				fHideLockDelay+=Time.time;
				// The activeSelf check plays the unlock sound only while the lock model is still
				// visible.
				if (m_ObjectSound!=null&&m_Lock.activeSelf)
				{
					m_ObjectSound.clip=s_UnLockSound;
					m_ObjectSound.volume=GameParameter.instace.fSoundVolume;
					m_ObjectSound.PlayOneShot(m_ObjectSound.clip);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Shows the locked or activate prompt for four seconds, and nothing once open. Calling
	/// ObjectSelect first lets a held key switch the prompt to the activate text.
	/// </summary>
	public void SetActivateText()
	{
		if (!b_Open)
		{
			//** If is locked
			if(b_ObjectLock)
			{
				//** Activate text
				GameBarManager.instance.SetPopUpText(en_UnlockText,true,4.0f);
			}
			else
			{
				GameBarManager.instance.SetPopUpText(en_ActivateText,true,4.0f);
			}
		}
	}
}
