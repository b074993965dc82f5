/*
 * Static registry of all upgrade descriptions, built once in the static constructor with ids 301,
 * 302, 303, 304, 306 and 307. RegisterDescriptions hands each one to DescriptionDatabase,
 * CreateDefaultUpgrades makes a fresh unpurchased Upgrade for each description in the same order,
 * and GetUpgradeDescription returns the first entry of a requested type.
 */
using Upgrades.Descriptions;
using Upgrades;
using Utils;

namespace Upgrades
{
	public class UpgradeDatabase
	{
		public static UpgradeDescription[] upgradeDescriptions;

		static UpgradeDatabase()
		{
			upgradeDescriptions = new UpgradeDescription[]
			{
				new FishUpgradeDescription(301),
				new GiantPowerupUpgradeDescription(302),
				new FishFrenzyPowerupUpgradeDescription(303),
				new FishMagnetPowerupUpgradeDescription(304),
				new FishCratePowerupUpgradeDescription(306),
				new RocketBoostPowerupUpgradeDescription(307),
			};
		}

		public static void RegisterDescriptions()
		{
			foreach (UpgradeDescription upgradeDescription in upgradeDescriptions)
			{
				DescriptionDatabase.RegisterDescription(upgradeDescription);
			}
		}

		public static UpgradeGroup CreateDefaultUpgrades()
		{
			Upgrade[] upgrades = new Upgrade[upgradeDescriptions.Length];
			for (int i = 0; i < upgrades.Length; i++)
			{
				UpgradeDescription upgradeDescription = upgradeDescriptions[i];
				Upgrade upgrade = new Upgrade(upgradeDescription);
				upgrades[i] = upgrade;
			}
			return new UpgradeGroup()
			{
				upgrades = upgrades
			};
		}

		/// <summary>
		/// Uses an is check, so a subclass of T also matches; returns null when no entry fits.
		/// </summary>
		public static T GetUpgradeDescription<T>() where T : UpgradeDescription
		{
			foreach (UpgradeDescription upgradeDescription in upgradeDescriptions)
			{
				if (upgradeDescription is T)
				{
					return upgradeDescription as T;
				}
			}
			return null;
		}
	}
}
