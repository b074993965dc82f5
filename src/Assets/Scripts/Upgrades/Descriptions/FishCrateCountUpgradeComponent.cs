/*
 * Upgrade level payload carrying one fish count; fish crate levels use it.
 */
namespace Upgrades.Descriptions
{
	public class FishCrateCountUpgradeComponent : UpgradeComponent
	{
		public int fishCount;

		public FishCrateCountUpgradeComponent (int fishCount)
		{
			this.fishCount = fishCount;
		}
	}
}
