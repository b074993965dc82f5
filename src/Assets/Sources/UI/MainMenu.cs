/*
 * Logs the main menu screen when shown and quits the app on Escape.
 */
using UnityEngine;

public class MainMenu : MenuBase
{
	void OnEnable()
	{
		AnalyticManager.LogScreen("Main Menu Screen");
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
}
