/*
 * Upgrade payload naming a fish pickup type together with a distance and a chance percent;
 * FishUpgradeDescription matches the pickup description by reference to find the latest level for
 * a type.
 */
namespace Upgrades.Descriptions
{
	public class FishPickupTypeUpgradeComponent : UpgradeComponent
	{
        public FishPickupDescription fishPickupDescription;
        public float distance;
        public float chancePercent;


		public FishPickupTypeUpgradeComponent (FishPickupDescription fishPickupDescription, float distance, float chancePercent)
		{
            this.fishPickupDescription = fishPickupDescription;
            this.distance = distance;
            this.chancePercent = chancePercent;
		}
	}
}
