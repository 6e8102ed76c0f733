/*
 * On scene start, asks GameBarManager to show the main menu.
 */
using UnityEngine;

public class MainMenuHandler : MonoBehaviour
{
	public MainMenuHandler()
	{
	}
	
	void Start()
	{
		GameBarManager.instance.SetMainMenu();
	}
}
