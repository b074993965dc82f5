/*
 * Shop-only extra-life powerup description. It has zero duration, is not available in game and
 * costs 1000 to buy. It adds or finds the ExtraLifePowerup component on a game object.
 */
namespace Powerups {
using UnityEngine;


public class ExtraLifePowerupDescription : PowerupDescription {
	public ExtraLifePowerupDescription(int id) : base(id) {
		duration = 0.0f;
		name = "PowerupExtraLifeName";
		iconName = "extralife";
		availableInGame = false;
		SetPurchasableCost (1000);
		
		this.shopBooster = new ShopBoosterComponent("(used when player dies) penguin gets revived after death");
	}
	
	public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
		return gameObject.AddComponent<ExtraLifePowerup>();
	}
	
	public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
		return gameObject.GetComponent<ExtraLifePowerup>();
	}
}
}
