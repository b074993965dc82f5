/// <summary>
/// Fish pickup description with id 401 that uses the fish_pickup1 prefab.
/// </summary>
public class YellowFishPickupDescription : FishPickupDescription {
	public YellowFishPickupDescription() {
		this.id = 401;
		this.prefabName = "PickupPrefabs/fish_pickup1";
	}
}
