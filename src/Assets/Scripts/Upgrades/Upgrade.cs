/*
 * Tracks how far one upgrade description has been bought, as an index into its levels where -1
 * means nothing is bought. Purchasing checks the local player's coins and subtracts the cost.
 * Queries return the current or next level entry, the progress fraction, and the most recent
 * component of a given type. Only the level index is written to save data and read back.
 */
using Upgrades.Descriptions;
using System.IO;
using Utils;
using Upgrades;

namespace Upgrades
{
	public class Upgrade : Savable
	{
		public UpgradeDescription upgradeDescription;
		/// <summary>
		/// Index into upgradeDescription.levels; -1 before any purchase.
		/// </summary>
		public int level = -1;

		public Upgrade(UpgradeDescription upgradeDescription)
		{
			this.upgradeDescription = upgradeDescription;
		}

		public UpgradeLevelDescription GetUpgradeLevelDescription()
		{
			if (level >= 0)
			{
				return upgradeDescription.levels[level];
			}

			return null;
		}

		public bool IsFullyUpgraded()
		{
			return level >= upgradeDescription.levels.Length - 1;
		}

		/// <summary>
		/// Example with 5 levels: level -1 gives 0, level 2 gives 0.6 and level 4 gives 1.
		/// </summary>
		public float GetUpgradeProgress()
		{
			return (float)(level + 1) / (float)upgradeDescription.levels.Length;
		}

		public UpgradeLevelDescription GetNextUpgradeLevelDescription()
		{
			int nextLevel = level + 1;
			if ( nextLevel < upgradeDescription.levels.Length)
			{
				return upgradeDescription.levels[nextLevel];
			}

			return null;
		}

		public bool CanPurchaseNextUpgrade()
		{
			UpgradeLevelDescription nextUpgradeLevelDescription = GetNextUpgradeLevelDescription();
			return nextUpgradeLevelDescription != null && MainController.instance.localPlayer.CanAffordCoins(nextUpgradeLevelDescription.cost);
		}

		/// <summary>
		/// Does nothing once fully upgraded. It does not check affordability itself; the cost is
		/// subtracted whatever the balance is.
		/// </summary>
		public void PurchaseNextUpgrade()
		{
			UpgradeLevelDescription nextUpgradeLevelDescription = GetNextUpgradeLevelDescription();
			if (nextUpgradeLevelDescription != null)
			{
				level++;
				MainController.instance.localPlayer.coins -= nextUpgradeLevelDescription.cost;
			}
		}

        /// <summary>
        /// 0 when no level up to the current one carries a DurationUpgradeComponent.
        /// </summary>
        public float GetLatestDuration()
        {
            DurationUpgradeComponent durationUpgradeComponent = GetLatestAppearingUpgradeComponent<DurationUpgradeComponent>();
            if (durationUpgradeComponent != null)
			{
                return durationUpgradeComponent.duration;
            }
            return 0;
        }

		/// <summary>
		/// Walks back from the current level so the newest level that holds a T wins; returns null
		/// at level -1 or when no owned level has one.
		/// </summary>
		public T GetLatestAppearingUpgradeComponent<T>() where T : UpgradeComponent
		{
			for (int i = level; i >= 0; i--)
			{
				T upgradeComponent = upgradeDescription.levels[i].GetUpgradeComponent<T>();
                if (upgradeComponent != null)
                {
                    return upgradeComponent;
                }
			}
			return null;
		}

		public void WriteSaveData(BinaryWriter writer)
		{
			writer.Write(level);
		}

		/// <summary>
		/// Only the level is restored; the description comes from the constructor.
		/// </summary>
		public void ReadSaveData(BinaryReader reader)
		{
			level = reader.ReadInt32();
		}
	}
}
