/*
 * Clicking the NGUI widget this sits on quits the application.
 */
using UnityEngine;

public class NGUI_ApplicationQuit : MonoBehaviour
{
	public NGUI_ApplicationQuit()
	{
	}
	
	void OnClick()
	{
		Application.Quit();
	}
}
