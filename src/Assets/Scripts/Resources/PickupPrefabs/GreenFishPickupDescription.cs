/// <summary>
/// Fish pickup description with id 402 that uses the fish_pickup2 prefab.
/// </summary>
public class GreenFishPickupDescription : FishPickupDescription {
	public GreenFishPickupDescription() {
		this.id = 402;
		this.prefabName = "PickupPrefabs/fish_pickup2";
	}
}
