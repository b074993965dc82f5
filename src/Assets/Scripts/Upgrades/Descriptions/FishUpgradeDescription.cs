/*
 * Fish bonus upgrade whose five levels each carry a fish pickup type with distance and chance
 * values, switching between the green and blue pickup descriptions fetched from
 * FishPickupGenerator. Costs rise from 500 to 100000 coins.
 */
namespace Upgrades.Descriptions
{
	public class FishUpgradeDescription : UpgradeDescription
	{
		public FishUpgradeDescription(int id) : base(id)
		{
			title = string.Empty;
			iconName = "powerup_fishspawn";
			fullyUpgradedDescription = "UpgradeFishBonusComplete";
		}

        protected override UpgradeLevelDescription[] GetLevels()
		{
			return new UpgradeLevelDescription[]
			{
                new UpgradeLevelDescription(1, 500, "UpgradeFishBonus1", new FishPickupTypeUpgradeComponent(FishPickupGenerator.GetFishPickupDescription<GreenFishPickupDescription>(), 500, 15)),
                new UpgradeLevelDescription(2, 2500, "UpgradeFishBonus2", new FishPickupTypeUpgradeComponent(FishPickupGenerator.GetFishPickupDescription<BlueFishPickupDescription>(), 1500, 10)),
                new UpgradeLevelDescription(3, 10000, "UpgradeFishBonus3", new FishPickupTypeUpgradeComponent(FishPickupGenerator.GetFishPickupDescription<GreenFishPickupDescription>(), 500, 20)), 
                new UpgradeLevelDescription(4, 40000, "UpgradeFishBonus4", new FishPickupTypeUpgradeComponent(FishPickupGenerator.GetFishPickupDescription<BlueFishPickupDescription>(), 1000, 10)), 
                new UpgradeLevelDescription(5, 100000, "UpgradeFishBonus5", new FishPickupTypeUpgradeComponent(FishPickupGenerator.GetFishPickupDescription<BlueFishPickupDescription>(), 1000, 15))      
			};
		}

        /// <summary>
        /// Scans from the given level index down to 0 and returns the first component whose pickup
        /// description is the same reference as the argument, so later levels override earlier ones
        /// for that type. Example: blue at index 2 finds index 1 (1500, 10), green at index 3 finds
        /// index 2 (500, 20), and blue at index 4 finds index 4 (1000, 15). Returns null when no
        /// matching level is at or below the index, including any index below 0.
        /// </summary>
        public FishPickupTypeUpgradeComponent GetLatestMatchingFishPickupTypeUpgradeComponent(FishPickupDescription fishPickupDescription, int level)
        {
            for (int i = level; i >= 0; i--)
            {
                FishPickupTypeUpgradeComponent fishPickupTypeUpgradeComponent = levels[i].GetUpgradeComponent<FishPickupTypeUpgradeComponent>();
                if (fishPickupTypeUpgradeComponent != null && fishPickupTypeUpgradeComponent.fishPickupDescription == fishPickupDescription)
                {
                    return fishPickupTypeUpgradeComponent;
                }
            }
            return null;
        }
	}
}
