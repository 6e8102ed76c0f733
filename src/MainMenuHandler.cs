/*
 * On scene start, asks GameBarManager to show the main menu.
 */
using UnityEngine;

public class MainMenuHandler : MonoBehaviour
{
	void Start()
	{
		GameBarManager.instance.SetMainMenu();
	}
}
