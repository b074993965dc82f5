/*
 * Upgrade level payload carrying one distance value; rocket boost levels use it.
 */
namespace Upgrades.Descriptions
{
	public class DistanceUpgradeComponent : UpgradeComponent
	{
		public float distance;

		public DistanceUpgradeComponent (float distance)
		{
			this.distance = distance;
		}
	}
}
