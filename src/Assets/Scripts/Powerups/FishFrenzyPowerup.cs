/*
 * While active, this powerup turns the scene's fish pickups into the frenzy pickup type. Finish
 * swaps them back to the generator's default type.
 */
using UnityEngine;

public class FishFrenzyPowerup : ActivePowerup {

	public Powerups.FishFrenzyPowerupDescription fishFrenzyPowerupDescription {
		get {
			return powerupDescription as Powerups.FishFrenzyPowerupDescription;
		}
	}
	
	public override void Restart() {
		base.Restart();
		
		ReplaceFishPickup(fishFrenzyPowerupDescription.fishFrenzyPickupDescription);
	}
	
	public override void Finish() {
		base.Finish();
		
		ReplaceFishPickup(FishPickupGenerator.defaultFishPickupDescription);
	}
	
	private void ReplaceFishPickup(FishPickupDescription fishPickupDescription) {
		// Only pickups tagged FishPickup at this moment are swapped, each one through the
		// generator's SwapFishPickup.
		GameObject[] currentFishPickups = GameObject.FindGameObjectsWithTag("FishPickup");
		foreach (GameObject fishPickup in currentFishPickups) {
			MainGame.instance.fishPickupGenerator.SwapFishPickup(fishPickupDescription, fishPickup);
		}
	}
}
