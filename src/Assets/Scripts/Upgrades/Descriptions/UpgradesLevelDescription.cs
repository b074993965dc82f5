/*
 * Describes one upgrade level: its number, cost, text and a set of upgrade components looked up by
 * type. Callers ask for a component with GetUpgradeComponent; GetDuration builds on that lookup to
 * read a duration, falling back to zero when absent.
 */
using System;

namespace Upgrades.Descriptions {
	public class UpgradeLevelDescription {
		public int level;
		public int cost;
		public string description;
		public UpgradeComponent[] upgradeComponents;
		
		public UpgradeLevelDescription(int level, int cost, string description, params UpgradeComponent[] upgradeComponents) {
			this.level = level;
			this.cost = cost;
			this.description = description;
			this.upgradeComponents = upgradeComponents;
		}
	
		private bool HasDuplicates(UpgradeComponent[] upgradeComponents) {
			for (int i = 0; i < upgradeComponents.Length; i++) {
				UpgradeComponent upgradeOne = upgradeComponents[i];
				for (int j = i + 1; j < upgradeComponents.Length; j++) {
					UpgradeComponent upgradeTwo = upgradeComponents[j];
					if (upgradeOne.GetType().Equals(upgradeTwo.GetType())) {
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns the first component that is T or derives from it, scanning in constructor order;
		/// null entries never match, and null is returned when nothing matches.
		/// </summary>
		public T GetUpgradeComponent<T>() where T : UpgradeComponent {
			foreach (var component in upgradeComponents) {
				if (component is T) {
					return component as T;
				}
			}
			return null;
		}
		
		/// <summary>
		/// A level without a DurationUpgradeComponent reports a duration of 0.
		/// </summary>
		public float GetDuration() {
			DurationUpgradeComponent durationUpgrade = GetUpgradeComponent<DurationUpgradeComponent>();
			if (durationUpgrade != null) {
				return durationUpgrade.duration;
			}
			return 0;
		}
	}
}
