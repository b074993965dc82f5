/*
 * Upgrade payload with a fish reward count; giant levels 3 and 5 use it.
 */
namespace Upgrades.Descriptions
{
	public class GetFishFromDestroyingObstableUpgradeComponent : UpgradeComponent
	{

		public int fishReward;

		public GetFishFromDestroyingObstableUpgradeComponent(int fishReward)
		{
			this.fishReward = fishReward;
		}
	}
}
