/*
 * Menu whose only added behavior is logging a screen view when enabled.
 */
using UnityEngine;

public class MelvadexMenu : MenuBase
{
	void OnEnable()
	{
		AnalyticManager.LogScreen("Melvadex Screen");
    }
}
