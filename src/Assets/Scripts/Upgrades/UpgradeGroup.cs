/*
 * Holds a player's Upgrade objects and saves them as a count followed, for each upgrade, by its
 * description and its level. Reading rebuilds every upgrade from the stored description before
 * restoring its level. Lookups compare description references, so they find an upgrade only when
 * it holds the same description instance that is passed in.
 */
using Upgrades;
using Utils;
using Upgrades.Descriptions;
using System.IO;

namespace Upgrades
{
	public class UpgradeGroup : Savable
	{
		public Upgrade[] upgrades;

		public UpgradeGroup()
		{

		}

		public Upgrade GetUpgrade(UpgradeDescription upgradeDescription)
		{
			foreach (Upgrade upgrade in upgrades)
			{
				// Reference comparison, not id comparison.
				if (upgrade.upgradeDescription == upgradeDescription)
				{
					return upgrade;
				}
			}
			return null;
		}

		/// <summary>
		/// Compares with the level index, so 0 means the first level was bought; false when the
		/// description has no upgrade here.
		/// </summary>
		public bool HasUpgradeReachedLevel(UpgradeDescription upgradeDescription, int level)
		{
			Upgrade upgrade = GetUpgrade(upgradeDescription);
			return upgrade != null && upgrade.level >= level;
		}

		public void WriteSaveData(BinaryWriter writer)
		{
			writer.Write(upgrades.Length);
			foreach(Upgrade upgrade in upgrades)
			{
				Utils.BinarySaveUtils.WriteDescription(upgrade.upgradeDescription, writer);
				upgrade.WriteSaveData(writer);
			}			
		}

		/// <summary>
		/// Reads in the same order WriteSaveData writes: count, then description and level for each
		/// upgrade. The stored description has to be an UpgradeDescription for CreateUpgrade to be
		/// called.
		/// </summary>
		public void ReadSaveData(BinaryReader reader)
        {
			int count = reader.ReadInt32();
			upgrades = new Upgrade[count];
			for (int i = 0; i < count; i++)
			{
				Description description = Utils.BinarySaveUtils.ReadDescription(reader);
				UpgradeDescription upgradeDescription = description as UpgradeDescription;
				Upgrade upgrade = upgradeDescription.CreateUpgrade();
				upgrade.ReadSaveData(reader);
				upgrades[i] = upgrade;
			}
		}

		/// <summary>
		/// Counts upgrades whose next level exists and whose cost the local player can currently
		/// afford.
		/// </summary>
		public int GetAffordableUpgradeCount()
		{
			int count = 0;
			foreach (Upgrade upgrade in upgrades)
			{
				if (upgrade.CanPurchaseNextUpgrade())
				{
					++count;
				}
			}
			return count;
		}
	}
}
