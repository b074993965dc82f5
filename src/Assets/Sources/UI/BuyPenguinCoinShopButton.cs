/*
 * Opens the coin shop menu as the next menu on click.
 */
using UnityEngine;

public class BuyPenguinCoinShopButton : MenuElement
{
	public MenuBase coinShopMenu;
	
	public void OnClick()
	{
		menuBase.ActivateNextMenu(coinShopMenu, true, false);
	}
}
