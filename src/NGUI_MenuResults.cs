/*
 * Fills the results labels from GameParameter counters and turns the level's play time into hours,
 * minutes and seconds. It then adds that time to the player's total and saves the profile.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that acts as the functionality for logic at Results panel.
/// </summary>

public class NGUI_MenuResults : MonoBehaviour
{
		public UILabel t_NumEnemy;
		public UILabel t_NumBonus;
		public UILabel t_TotalEnemy;
		public UILabel t_TotalBonus;
		public UILabel t_NumSecret;
		public UILabel t_TotalSecret;
		public UILabel t_TimeSpent;
		public UILabel t_TimeTotal;
				
	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
	}
	
	public void ResetResultPanel()
	{
		t_NumEnemy.text = GameParameter.instace.iEnemyCounter.ToString();
		t_TotalEnemy.text = GameParameter.instace.iTotalEnemy.ToString();
		
		t_NumBonus.text = GameParameter.instace.iFoundBonus.ToString();
		t_TotalBonus.text = GameParameter.instace.iTotallBonus.ToString();
		
		t_NumSecret.text = GameParameter.instace.iFoundSecrets.ToString();
		t_TotalSecret.text = GameParameter.instace.iTotallSecrets.ToString();
		
		// Show curent game time
		GameParameter.instace.fSpendTime = Time.time - GameParameter.instace.fSpendTime;
		// Example: 3725 s gives h = 1, m = 62 - 60 = 2 and s = 3725 - (120 + 3600) = 5, shown as
		// 1h:2m:5s.
		int h = (int)(GameParameter.instace.fSpendTime)/3600;
		int m = (int)(GameParameter.instace.fSpendTime)/60;
		m -= h*60;
		int s = (int)(GameParameter.instace.fSpendTime);
		s -= (m*60 + h*3600);
		t_TimeSpent.text =  h.ToString() + "h:" + m.ToString()  + "m:" + s.ToString()  + "s";
		Debug.Log("!Time!");
		Debug.Log(h);
		Debug.Log(m);
		Debug.Log(s);
		Debug.Log("!Time End!");
		// The elapsed time is added to the stored total and saved before the total label is
		// formatted the same way.
		ProFile.str_PlayerData.fTimeTotal += GameParameter.instace.fSpendTime;
		ProFile.SaveCurentPlayer();
		ProFile.SaveProFile();
		h = (int)(ProFile.str_PlayerData.fTimeTotal)/3600;
		m = (int)(ProFile.str_PlayerData.fTimeTotal)/60;
		m -= h*60;
		s = (int)(ProFile.str_PlayerData.fTimeTotal);
		s -= (m*60 + h*3600);
		
		t_TimeTotal.text = h.ToString() + "h:" + m.ToString()  + "m:" + s.ToString()  + "s";
	}
	public void CheckSaveResults()
	{
		
	}
	public void HidePanels()
	{
		
	}
}
