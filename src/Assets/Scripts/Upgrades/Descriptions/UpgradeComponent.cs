/*
 * Common base type that GetLatestAppearingUpgradeComponent requires for its type parameter.
 */
namespace Upgrades.Descriptions
{
    public abstract class UpgradeComponent
	{
		public UpgradeComponent()
		{
		}
	}
}
