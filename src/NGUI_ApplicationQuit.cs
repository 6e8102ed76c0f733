/*
 * Clicking the NGUI widget this sits on quits the application.
 */
using UnityEngine;

public class NGUI_ApplicationQuit : MonoBehaviour
{
	void OnClick()
	{
		Application.Quit();
	}
}
