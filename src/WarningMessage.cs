/*
 * An invisible trigger that shows en_PopUpWarning for four seconds when the Player enters. The
 * flag blocks repeats while the player stays inside, and exiting clears it, so each new entry
 * shows the warning again.
 */
using UnityEngine;

public class WarningMessage : MonoBehaviour {
	
	
	private bool b_EnterTriger;
	public enumPopUpText en_PopUpWarning;
	
	// Use this for initialization
	void Start () 
	{
		//** Dissable visibility
		GetComponent<MeshRenderer>().enabled=false;
	}
	
	
	// Show gui text
	void OnTriggerEnter(Collider col) 
	{
		//**	Trigger for player for only once!
		if (col.tag=="Player"&&!b_EnterTriger)
		{
			b_EnterTriger=true;
			//** Warning gui text
			GameBarManager.instance.SetPopUpText(en_PopUpWarning,true,4.0f);
		}
	}
	
	// Reset trigger
	void OnTriggerExit(Collider col) 
	{
		//** Trigger for player
		if (col.tag=="Player")
		{	
			b_EnterTriger=false;
		}
	}
	
}
