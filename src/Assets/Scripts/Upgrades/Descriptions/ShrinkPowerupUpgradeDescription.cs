/*
 * Shrink powerup upgrade with five levels costing 500 to 100000 coins, raising the duration from 6
 * to 14 in steps of 2. Its level texts and completion text are plain sentences, while the other
 * descriptions use identifiers such as UpgradeGiant1.
 */
namespace Upgrades.Descriptions
{
	public class ShrinkPowerupUpgradeDescription : UpgradeDescription
	{
		public ShrinkPowerupUpgradeDescription(int id) : base(id)
		{
			title = "Improve Shrink powerup";
			iconName = "powerup_mini";
			fullyUpgradedDescription = "Fully Upgraded!";
		}

		protected override UpgradeLevelDescription[] GetLevels()
		{
			return new UpgradeLevelDescription[]
			{
				new UpgradeLevelDescription(1, 500, "Stay minimized for 6 seconds", new DurationUpgradeComponent(6)),
				new UpgradeLevelDescription(2, 2500, "Stay minimized for 8 seconds", new DurationUpgradeComponent(8)),
				new UpgradeLevelDescription(3, 10000, "Stay minimized for 10 seconds", new DurationUpgradeComponent(10)),
				new UpgradeLevelDescription(4, 40000, "Stay minimized for 12 seconds", new DurationUpgradeComponent(12)),
				new UpgradeLevelDescription(5, 100000, "Stay minimized for 14 seconds", new DurationUpgradeComponent(14)),
			};
		}
	}
}
