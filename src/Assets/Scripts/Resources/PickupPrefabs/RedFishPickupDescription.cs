public class RedFishPickupDescription : FishPickupDescription {
	public RedFishPickupDescription() {
		this.id = 404;
		this.prefabName = "PickupPrefabs/fish_pickup4";
	}
	
	/// <summary>
	/// Frenzy is checked first; otherwise the upgrade rules apply.
	/// </summary>
	public override float GetAppearPercentage(LevelContext levelContext) {
		// if player has fish bonus powerup active then fishes spawn 100% of the time
		if (levelContext.GetPlayerController().HasActivePowerup<FishFrenzyPowerup>()) {
			return 100;
		}
		
		return base.GetAppearPercentage(levelContext);
	}
}
