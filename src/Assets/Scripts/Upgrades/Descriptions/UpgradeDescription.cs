/*
 * Base for upgrade descriptions: the constructor stores the id and builds levels once by calling
 * the subclass's GetLevels. CreateUpgrade wraps this description in a new Upgrade that starts
 * unpurchased.
 */
using Upgrades;

namespace Upgrades.Descriptions
{
	public abstract class UpgradeDescription : Description
	{
		public string title;
		public string iconName;
		public string fullyUpgradedDescription;

		public UpgradeLevelDescription[] levels;

		protected abstract UpgradeLevelDescription[] GetLevels();
		
		public UpgradeDescription(int id)
		{
			this.id = id;
			this.levels = GetLevels();
		}

		public Upgrade CreateUpgrade()
		{
			return new Upgrade(this);
		}
	}
}
