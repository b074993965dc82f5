/*
 * Five fish crate upgrade levels whose costs rise from 500 to 100000 coins and whose fish count
 * grows from 30 to 70 in steps of 10. The base constructor builds the levels array once through
 * GetLevels, so index 0 holds level 1 at a cost of 500.
 */
namespace Upgrades.Descriptions
{
	public class FishCratePowerupUpgradeDescription : UpgradeDescription
	{
		public FishCratePowerupUpgradeDescription(int id) : base(id)
		{
			title = "Improve Fish Crate powerup";
			iconName = "powerup_fishcrate";
			fullyUpgradedDescription = "UpgradeFishCrateComplete";
		}

		protected override UpgradeLevelDescription[] GetLevels()
		{
			return new UpgradeLevelDescription[]
			{
				new UpgradeLevelDescription(1, 500, "UpgradeFishCrate1", new FishCrateCountUpgradeComponent(30)),
				new UpgradeLevelDescription(2, 2500, "UpgradeFishCrate2", new FishCrateCountUpgradeComponent(40)),
				new UpgradeLevelDescription(3, 10000, "UpgradeFishCrate3", new FishCrateCountUpgradeComponent(50)),
				new UpgradeLevelDescription(4, 40000, "UpgradeFishCrate4", new FishCrateCountUpgradeComponent(60)),
				new UpgradeLevelDescription(5, 100000, "UpgradeFishCrate5", new FishCrateCountUpgradeComponent(70)),
			};
		}
	}
}
