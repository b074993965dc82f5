/*
 * Giant powerup upgrade: levels 1, 2 and 4 give durations 8, 10 and 12, while levels 3 and 5 give
 * fish rewards of 5 and 10 instead. Because Upgrade searches downwards by component type, owning
 * level 3 still yields the duration from level 2.
 */
namespace Upgrades.Descriptions
{
	public class GiantPowerupUpgradeDescription : UpgradeDescription
	{
		public GiantPowerupUpgradeDescription(int id) : base(id)
		{
			title = "X";
			iconName = "powerup_invincibility";
			fullyUpgradedDescription = "UpgradeGiantComplete";
		}
		
		protected override UpgradeLevelDescription[] GetLevels()
		{
			return new UpgradeLevelDescription[]
			{
				new UpgradeLevelDescription(1, 500, "UpgradeGiant1", new DurationUpgradeComponent(8)),
				new UpgradeLevelDescription(2, 2500, "UpgradeGiant2", new DurationUpgradeComponent(10)),
				new UpgradeLevelDescription(3, 10000, "UpgradeGiant3", new GetFishFromDestroyingObstableUpgradeComponent(5)),
				new UpgradeLevelDescription(4, 40000, "UpgradeGiant4", new DurationUpgradeComponent(12)),
				new UpgradeLevelDescription(5, 100000, "UpgradeGiant5", new GetFishFromDestroyingObstableUpgradeComponent(10)),
			};
		}
	}
}
