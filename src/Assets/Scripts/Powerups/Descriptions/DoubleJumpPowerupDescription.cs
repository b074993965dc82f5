/*
 * Shop-only double-jump powerup description with a booster label. It has zero duration, is not
 * offered in game and costs 800 to buy. It adds or finds the DoubleJumpPowerup component on a game
 * object.
 */
namespace Powerups {


using System;
using UnityEngine;


public class DoubleJumpPowerupDescription : PowerupDescription {
	public int percentLess;

	public DoubleJumpPowerupDescription(int id) : base(id) {
		duration = 0.0f;
		name = "PowerupDoubleJumpName";
		iconName = "doublejump";
		availableInGame = false;
		SetPurchasableCost (800);
		
		this.shopBooster = new ShopBoosterComponent("Double jump!");
	}
	
	public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
		return gameObject.AddComponent<DoubleJumpPowerup>();
	}
	
	public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
		return gameObject.GetComponent<DoubleJumpPowerup>();
	}
}


} // namespace Powerups
