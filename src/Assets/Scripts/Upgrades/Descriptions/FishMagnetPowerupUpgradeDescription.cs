/*
 * Fish magnet upgrade with five levels costing 500 to 100000 coins, raising the duration 8, 9, 10,
 * 12, then 14. Upgrade.GetLatestDuration returns the value of the highest level bought, or 0
 * before any purchase.
 */
namespace Upgrades.Descriptions
{
	public class FishMagnetPowerupUpgradeDescription : UpgradeDescription
	{
		public FishMagnetPowerupUpgradeDescription(int id) : base(id)
		{
			title = "Y";
			iconName = "powerup_fishsucker";
			fullyUpgradedDescription = "UpgradeFishSuckerComplete";
		}

		protected override UpgradeLevelDescription[] GetLevels()
		{
			return new UpgradeLevelDescription[]
			{
				new UpgradeLevelDescription(1, 500, "UpgradeFishSucker1", new DurationUpgradeComponent(8)),
				new UpgradeLevelDescription(2, 2500, "UpgradeFishSucker2", new DurationUpgradeComponent(9)),
				new UpgradeLevelDescription(3, 10000, "UpgradeFishSucker3", new DurationUpgradeComponent(10)),
				new UpgradeLevelDescription(4, 40000, "UpgradeFishSucker4", new DurationUpgradeComponent(12)),
				new UpgradeLevelDescription(5, 100000, "UpgradeFishSucker5", new DurationUpgradeComponent(14)),
			};
		}
	}
}
