/*
 * A pickup item. Start counts ammo, equipment and weapon items toward the level's bonus total;
 * keys and LOOT_NONE do not count. SetSelect arms a delayed collection that Update fires through
 * GetObject, which gives the item to the ammunition manager or sets a key flag. On success the
 * item hides, plays its sound, shows its prompt and destroys itself after 2.5 seconds. When the
 * manager refuses, the item stays and an error is reported.
 */
using UnityEngine;

public class PickUpObject : MonoBehaviour {
	
	public enumLootType en_LootType;
	public bool b_AutoGet=false;
	public enum_Shell en_Ammo;
	public int iNumAmmo;
	public enum_Equipment en_Equipment;
	public enum_Weapon en_Weapon;
	public enumLootKeyType en_LootKey;
	/// <summary>
	/// A duration until SetSelect turns it into a deadline. For example, 1.0 at time 20 becomes 21.
	/// </summary>
	public float f_AutoGetDelay=1.0f;
	public bool b_Active=true;
	public GameObject m_Influence;
	
	//** Activate popup text
	public enumPopUpText en_ActivateText;
	public AudioClip s_GetSound;
	public GameObject m_RequiredDelete;
	
	
	//** localy variabl for sound, visibility and collider 
	private AudioSource m_ObjectSound;
	private Collider m_Collider;
	private MeshRenderer m_CurentRender;
	private bool b_AutoGetEnable=false;

	

	
	// Use this for initialization
	public void Start () 
	{
		
		if(m_ObjectSound==null)
		{
			m_ObjectSound=gameObject.GetComponent<AudioSource>();
		}	
		if(m_Collider==null)
		{
			m_Collider=GetComponent<Collider>();
		}
		if(m_CurentRender==null)
		{
			m_CurentRender=gameObject.GetComponent<MeshRenderer>();
		}
		switch (en_LootType)
		{
			case enumLootType.LOOT_NONE:
				break;
			case enumLootType.LOOT_AMMO:		
				GameParameter.instace.iTotallBonus++;
				break;
			case enumLootType.LOOT_EQUIPMENT:	
				GameParameter.instace.iTotallBonus++;
				break;
			case enumLootType.LOOT_WEAPON:		
				GameParameter.instace.iTotallBonus++;
					break;

		}
		
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		//**Autoget if is item
		if(b_AutoGetEnable)
		{
			if (f_AutoGetDelay<Time.time)
			{
				b_AutoGetEnable=false;	
				GetObject();
			}
		}
	}
	
	//**	Dissable collider, bonus in not active till it will be spawned
	public void SetActive()
	{
		// Relies on Start having cached m_Collider, and on the object having a Collider.
		m_Collider.enabled=true;
	}
	
	//** Function called when player is near object, then automatikcly get that item
	//** Optionaly can play sound, show influence object etc
	public void SetSelect()
	{
			b_AutoGet=false;
			b_AutoGetEnable=true;
			// Calling SetSelect again before collection adds Time.time again, which pushes the
			// deadline further out.
			f_AutoGetDelay+=Time.time;
	}
		//** Add to player bonus
	public void GetObject()
	{
			bool bTaken=true;
		
			//* Switch for loot type
			switch(en_LootType)
			{
				case enumLootType.LOOT_NONE:
						break;
			
				case enumLootType.LOOT_AMMO:
						//**Add ammo to player, if is need
						bTaken=FPS_AmmunitionManager.instace.AddShell(en_Ammo,iNumAmmo);	
						if (bTaken)
							GameParameter.instace.iFoundBonus++;
						break;
			
				case enumLootType.LOOT_EQUIPMENT:					
						bTaken=FPS_AmmunitionManager.instace.AddEquipment(en_Equipment);	
						if (bTaken)
							GameParameter.instace.iFoundBonus++;
						break;

				case enumLootType.LOOT_WEAPON:						
						FPS_AmmunitionManager.instace.AddWeapon(en_Weapon);	
						if (bTaken)
							GameParameter.instace.iFoundBonus++;
						break;
	
				case enumLootType.LOOT_KEY:
						if (m_Influence != null)
						{
							m_Influence.SetActive(true);
						}
						int KeyNumber=(int)en_LootKey;
						// Sets the same key slot that InteractObject.ObjectSelect reads to unlock
						// doors.
						GameParameter.instace.b_KeyList[KeyNumber]=true;
						break;
			}
			
			//**	If get bonus	
			if (bTaken)
			{
				// Hides the item and disables its collider at once, but keeps the object for 2.5
				// seconds so the pickup sound can play from its own AudioSource.
				b_Active=false;
				
				if(m_Collider!=null)
				{
					m_Collider.enabled=false;
				}
				if(m_CurentRender!=null)
				{
					m_CurentRender.enabled=false;
				}
				if(m_RequiredDelete!=null)
				{
					Destroy(m_RequiredDelete);
				}
				
				//*	Play Loot sound 
				if(m_ObjectSound!=null)
				{
					m_ObjectSound.volume=GameParameter.instace.fSoundVolume;
					m_ObjectSound.clip=s_GetSound;
					m_ObjectSound.Play();
				}
				
				//** Activate popup text
				if(en_ActivateText!=enumPopUpText.TEXT_NONE)
				{
					GameBarManager.instance.SetPopUpText(en_ActivateText,true,4.0f);	
				}
				
				Destroy(gameObject,2.5f);
			}
			else
			{
				if(m_ObjectSound!=null)
				{
					// The error is reported only when the item has an AudioSource.
					FPS_AmmunitionManager.instace.ErrorGet();
				}
				
			}
		}	
}
