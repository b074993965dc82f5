/*
 * Pays out fish once. In the Normal state, as soon as no start animation is attached, it launches
 * a flying icon toward the coin counter, adds the fish count to coins and finishes.
 */
using UnityEngine;
using Upgrades.Descriptions;
using Powerups;

public class FishCratePowerup : ActivePowerup {

	public FishCratePowerupDescription fishCratePowerupDescription {
		get {
			return powerupDescription as FishCratePowerupDescription;
		}
	}
	
	private int GetFishCount() {
		// The upgrade's latest crate-count component wins. Without an upgrade, or without that
		// component, the description's default of 20 is used.
		if (upgrade != null) {
			Upgrades.Descriptions.FishCrateCountUpgradeComponent fishCrateCountUpgradeComponent = upgrade.GetLatestAppearingUpgradeComponent<Upgrades.Descriptions.FishCrateCountUpgradeComponent>();
			if (fishCrateCountUpgradeComponent != null) {
				return fishCrateCountUpgradeComponent.fishCount;
			}
		}

		return fishCratePowerupDescription.defaultFishCount;
	}
	
	protected override void UpdateNormal() {
		if (powerupStartAnimation == null) {
			FishPickupFlycon fishPickupFlycon = MainGame.instance.InstantiateEffectGameObject("PickupPrefabs/fishcrate_flycon").GetComponent<FishPickupFlycon>();
			fishPickupFlycon.startPosition = transform.position;
			fishPickupFlycon.targetTransform = MainGame.instance.coinIcon.transform;
			fishPickupFlycon.Restart();
			
			MainGame.instance.coins += GetFishCount();
			Finish();
		}
	}
}
