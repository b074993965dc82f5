/*
 * Logs the settings screen view each time the menu is enabled.
 */
using UnityEngine;

public class SettingsMenu : MenuBase
{
	void OnEnable()
	{
		AnalyticManager.LogScreen("Settings Screen");
	}
}
