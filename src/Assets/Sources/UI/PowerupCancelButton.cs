/*
 * Forwards a click to Cancel on the linked PowerupShopButton.
 */
using UnityEngine;

public class PowerupCancelButton : MonoBehaviour
{
	public PowerupShopButton powerupShopButton;
	
	public void OnClick()
	{
		powerupShopButton.Cancel();
	}
}
