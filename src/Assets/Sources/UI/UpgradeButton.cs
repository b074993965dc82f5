using UnityEngine;

public class UpgradeButton : PurchaseMenuElement
{
	public int upgradeDescriptionId;

	public void OnClick()
	{
		Upgrades.Upgrade upgrade = MainController.instance.localPlayer.GetUpgrade(DescriptionDatabase.FindDescription(upgradeDescriptionId) as Upgrades.Descriptions.UpgradeDescription);

		if (upgrade.CanPurchaseNextUpgrade())
		{
			upgrade.PurchaseNextUpgrade();
			GameEvents.UpgradePurchaseEvent.Dispatch(MainController.instance.gameEventDispatcher, upgrade);
			MainController.instance.SaveGame();
		}
		else if (!upgrade.IsFullyUpgraded() && purchaseMenuBase != null)
		{
			purchaseMenuBase.ShowNotEnoughCoinsMenu();
		}
	}
}
