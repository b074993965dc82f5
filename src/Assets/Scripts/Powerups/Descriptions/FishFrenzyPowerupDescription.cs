/*
 * In-game fish frenzy powerup description. It lasts 4 s and links to the fish frenzy upgrade. It
 * holds the red fish pickup description, which FishFrenzyPowerup swaps in for the fish pickups
 * present when it restarts. It adds or finds the FishFrenzyPowerup component.
 */
namespace Powerups {
using UnityEngine;


public class FishFrenzyPowerupDescription : PowerupDescription {
	public FishPickupDescription fishFrenzyPickupDescription;
	
	public FishFrenzyPowerupDescription(int id) : base(id) {
		duration = 4.0f;
		name = "PowerupFishBonusName";
		iconName = "powerup_fishfrenzy";
		availableInGame = true;
		
		linkedUpgradeDescription = Upgrades.UpgradeDatabase.GetUpgradeDescription<Upgrades.Descriptions.FishFrenzyPowerupUpgradeDescription>();
		fishFrenzyPickupDescription = FishPickupGenerator.GetFishPickupDescription<RedFishPickupDescription>();
	}
	
	public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
		return gameObject.AddComponent<FishFrenzyPowerup>();
	}
	
	public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
		return gameObject.GetComponent<FishFrenzyPowerup>();
	}
}
}
