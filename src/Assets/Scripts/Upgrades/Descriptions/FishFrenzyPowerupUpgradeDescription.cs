/*
 * Fish frenzy upgrade with five levels costing 500 to 100000 coins, raising the duration 5, 6, 7,
 * 8, then 10. Upgrade.GetLatestDuration returns the value of the highest level bought, or 0 before
 * any purchase.
 */
namespace Upgrades.Descriptions
{
	public class FishFrenzyPowerupUpgradeDescription : UpgradeDescription
	{
		public FishFrenzyPowerupUpgradeDescription(int id) : base(id)
		{
			title = "X";
			iconName = "powerup_fishfrenzy";
			fullyUpgradedDescription = "UpgradeFishFrenzyComplete";
		}
		
		protected override UpgradeLevelDescription[] GetLevels()
		{
			return new UpgradeLevelDescription[]
			{
				new UpgradeLevelDescription(1, 500, "UpgradeFishFrenzy1", new DurationUpgradeComponent(5)),
				new UpgradeLevelDescription(2, 2500, "UpgradeFishFrenzy2", new DurationUpgradeComponent(6)),
				new UpgradeLevelDescription(3, 10000, "UpgradeFishFrenzy3", new DurationUpgradeComponent(7)),
				new UpgradeLevelDescription(4, 40000, "UpgradeFishFrenzy4", new DurationUpgradeComponent(8)),
				new UpgradeLevelDescription(5, 100000, "UpgradeFishFrenzy5", new DurationUpgradeComponent(10)),
			};
		}
	}
}
