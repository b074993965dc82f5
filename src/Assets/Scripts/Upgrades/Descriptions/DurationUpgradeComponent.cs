/*
 * Upgrade level payload carrying one duration value; Upgrade.GetLatestDuration reads it.
 */
namespace Upgrades.Descriptions
{
	public class DurationUpgradeComponent : UpgradeComponent
	{
		public float duration;

		public DurationUpgradeComponent (float duration)
		{
			this.duration = duration;
		}
	}
}
