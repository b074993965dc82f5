/*
 * In-game fish crate powerup description. It lasts 3 s, has a defaultFishCount of 20 and links to
 * the fish crate upgrade, whose count FishCratePowerup prefers over the default. It adds or finds
 * the FishCratePowerup component.
 */
using UnityEngine;
using Upgrades;
using Upgrades.Descriptions;

namespace Powerups {
public class FishCratePowerupDescription : PowerupDescription {
	public int defaultFishCount;
	
	public FishCratePowerupDescription(int id) : base(id) {
		duration = 3.0f;
		name = "PowerupFishCrateName";
		iconName = "powerup_fishcrate";
		availableInGame = true;
		
		defaultFishCount = 20;
		
		linkedUpgradeDescription = UpgradeDatabase.GetUpgradeDescription<FishCratePowerupUpgradeDescription>();
	}
	
	public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
		return gameObject.AddComponent<FishCratePowerup>();
	}
	
	public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
		return gameObject.GetComponent<FishCratePowerup>();
	}
}
}
