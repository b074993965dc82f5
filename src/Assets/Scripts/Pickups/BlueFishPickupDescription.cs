/// <summary>
/// Blue fish pickup with id 403 and its own pickup prefab.
/// </summary>
public class BlueFishPickupDescription : FishPickupDescription {
	public BlueFishPickupDescription() {
		id = 403;
		prefabName = "PickupPrefabs/fish_pickup3";
	}
}
