/*
 * Upgrade level payload carrying one frequency value, set when it is constructed.
 */
namespace Upgrades.Descriptions
{
	public class FishAppearFrequencyUpgradeComponent : UpgradeComponent
	{
		public float frequency;
		
		public FishAppearFrequencyUpgradeComponent (float frequency)
		{
			this.frequency = frequency;
		}
	}
}
