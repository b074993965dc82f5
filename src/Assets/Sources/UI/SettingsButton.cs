/*
 * Opens the settings menu as the next menu, if one is assigned.
 */
using UnityEngine;

public class SettingsButton : MenuElement
{
	public MenuBase settingsMenu;

	public void OnClick()
	{
		if(settingsMenu != null)
			menuBase.ActivateNextMenu(settingsMenu, true, false);
	}
}
