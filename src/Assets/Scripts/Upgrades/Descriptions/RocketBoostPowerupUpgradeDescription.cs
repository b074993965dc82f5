/*
 * Rocket boost upgrade with five levels costing 500 to 100000 coins, raising the distance from 300
 * to 700 in steps of 100. The levels array runs from index 0 to 4, so a bought level n is held in
 * Upgrade.level as n-1.
 */
namespace Upgrades.Descriptions
{
	public class RocketBoostPowerupUpgradeDescription : UpgradeDescription
	{
		public RocketBoostPowerupUpgradeDescription(int id) : base(id)
		{
			title = "Improve Rocket Boost powerup";
			iconName = "powerup_rocket";
			fullyUpgradedDescription = "UpgradeRocketBoostComplete";
		}
		
		protected override UpgradeLevelDescription[] GetLevels()
		{
			return new UpgradeLevelDescription[]
			{
				new UpgradeLevelDescription(1, 500, "UpgradeRocketBoost1", new DistanceUpgradeComponent(300)),
				new UpgradeLevelDescription(2, 2500, "UpgradeRocketBoost2", new DistanceUpgradeComponent(400)),
				new UpgradeLevelDescription(3, 10000, "UpgradeRocketBoost3", new DistanceUpgradeComponent(500)),
				new UpgradeLevelDescription(4, 40000, "UpgradeRocketBoost4", new DistanceUpgradeComponent(600)),
				new UpgradeLevelDescription(5, 100000, "UpgradeRocketBoost5", new DistanceUpgradeComponent(700)),
			};
		}
	}
}
