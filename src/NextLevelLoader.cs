/*
 * An invisible trigger that ends the level when a Player-tagged collider first enters. It marks a
 * win, stops play, and shows the demo panel on level 3 in demo mode, or the results panel
 * otherwise. The flag is never reset, so this happens once.
 */
using UnityEngine;

public class NextLevelLoader : MonoBehaviour {
	
	private bool b_EnterTriger;
	
	// Use this for initialization
	void Start () 
	{
		//** Make nevevoble for game engine
		GetComponent<MeshRenderer>().enabled=false;
	}
	
	void OnTriggerEnter(Collider col) 
	{
		//** Trigger for player
		if (col.tag=="Player" && !b_EnterTriger)
		{
			GameParameter.instace.bGameWin=true;
			GameParameter.instace.isPlaying=false;
			b_EnterTriger=true;
			if (GameParameter.instace.bDemoMode && GameParameter.instace.iCurentLevel==3)
				GameBarManager.instance.SetDemoModePanel();
			else
				GameBarManager.instance.SetResultsPanel();
		}
	}	
}
