/*
 * In-game fish magnet powerup description. It lasts 6 s unless an upgrade overrides that and links
 * to the fish magnet upgrade. It adds or finds the FishMagnetPowerup component on a game object.
 */
namespace Powerups {
using UnityEngine;


public class FishMagnetPowerupDescription : PowerupDescription {
	public FishMagnetPowerupDescription(int id) : base(id) {
		duration = 6.0f;
		name = "PowerupFishSuckerName";
		iconName = "powerup_fishsucker";
		availableInGame = true;

		linkedUpgradeDescription = Upgrades.UpgradeDatabase.GetUpgradeDescription<Upgrades.Descriptions.FishMagnetPowerupUpgradeDescription>();
	}
	
	public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
		return gameObject.AddComponent<FishMagnetPowerup>();
	}
	
	public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
		return gameObject.GetComponent<FishMagnetPowerup>();
	}
}
}
