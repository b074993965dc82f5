using UnityEngine;
using Powerups;

public class PowerupShopButton : PurchaseMenuElement
{
	public int powerupDescriptionId;
	public UILabel costLabel;
	public UILabel textLabel;
	public GameObject cancelButton;

	private Item.BaseItem item;

	public PowerupDescription powerupDescription
	{
		get { return DescriptionDatabase.FindDescription(powerupDescriptionId) as PowerupDescription; }
	}

	public override void Start()
	{
		base.Start();

		costLabel.text = powerupDescription.cost.ToString();
		textLabel.text = powerupDescription.shopBooster.description;
	}

	void OnEnable()
	{
		item = MainController.instance.localPlayer.items.Find(i => i.description.id == powerupDescriptionId);
		Utils.GameObjectUtils.SetForceInactive(cancelButton, item == null);
	}

	public void OnClick()
	{
		LocalPlayer localPlayer = MainController.instance.localPlayer;

		if (item == null)
		{
			if (localPlayer.CanAffordItem(powerupDescription))
			{
				item = powerupDescription.CreateItem();
				localPlayer.PurchaseItem(item);
				Utils.GameObjectUtils.SetForceInactive(cancelButton, false);

				if (purchaseMenuBase != null && purchaseMenuBase.defaultBuyAudioClip != null)
				{
					NGUITools.PlaySound(purchaseMenuBase.defaultBuyAudioClip);
				}
			}
			else if (purchaseMenuBase != null)
			{
				purchaseMenuBase.ShowNotEnoughCoinsMenu();
			}
		}
	}

	public void Cancel()
	{
		if (item != null)
		{
			MainController.instance.localPlayer.RemoveItem(item);
			MainController.instance.localPlayer.coins += powerupDescription.cost;
			item = null;
			Utils.GameObjectUtils.SetForceInactive(cancelButton, true);
		}
	}
}
