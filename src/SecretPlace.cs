/*
 * An invisible trigger that adds one to the secrets total at Start. The first time the Player
 * enters, it counts the secret as found, shows the popup, refreshes the secrets display and can
 * enable one object. The exit handler does nothing and the flag is never reset, so the secret
 * counts once.
 */
using UnityEngine;

public class SecretPlace : MonoBehaviour {
	
	
	private bool b_EnterTriger;
	public GameObject m_NextActivate;
	
	// Use this for initialization
	void Start () 
	{
		//** Is secret plce
		GameParameter.instace.iTotallSecrets++;	
		//** dissable visibility
		GetComponent<MeshRenderer>().enabled=false;
	}
	
	void OnTriggerEnter(Collider col) 
	{
		//**	Trigger for player
		if (col.tag=="Player"&&!b_EnterTriger)
		{
			b_EnterTriger=true;
			GameParameter.instace.iFoundSecrets++;
			
			
			//** Secret place gui text
			GameBarManager.instance.SetPopUpText(enumPopUpText.TEXT_SECRET_PLACE,true,4.0f);
			GameBarManager.instance.SetSecrets();
			//** If is optional activate something
			if(m_NextActivate!=null)
			{
				m_NextActivate.SetActive(true);
			}
		}
	}
	
	void OnTriggerExit(Collider col) 
	{
		if (col.tag=="Player")
		{
		}
	}
}
