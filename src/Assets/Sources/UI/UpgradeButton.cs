using UnityEngine;

public class UpgradeButton : PurchaseMenuElement
{
	public int upgradeDescriptionId;
	public UILabel levelLabel;
	public UILabel costLabel;

	Upgrades.Upgrade upgrade
	{
		get { return MainController.instance.localPlayer.GetUpgrade(DescriptionDatabase.FindDescription(upgradeDescriptionId) as Upgrades.Descriptions.UpgradeDescription); }
	}

	public override void Start()
	{
		base.Start();
		Refresh();
	}

	void Refresh()
	{
		if (levelLabel != null)
		{
			levelLabel.text = (upgrade.level + 1) + "/" + upgrade.upgradeDescription.levels.Length;
		}
		if (costLabel != null)
		{
			Upgrades.Descriptions.UpgradeLevelDescription next = upgrade.GetNextUpgradeLevelDescription();
			costLabel.text = next != null ? next.cost.ToString() : "";
		}
	}

	public void OnClick()
	{
		Upgrades.Upgrade upgrade = this.upgrade;

		if (upgrade.CanPurchaseNextUpgrade())
		{
			upgrade.PurchaseNextUpgrade();
			GameEvents.UpgradePurchaseEvent.Dispatch(MainController.instance.gameEventDispatcher, upgrade);
			MainController.instance.SaveGame();
			Refresh();
		}
		else if (!upgrade.IsFullyUpgraded() && purchaseMenuBase != null)
		{
			purchaseMenuBase.ShowNotEnoughCoinsMenu();
		}
	}
}
