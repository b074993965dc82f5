/// <summary>
/// Penzilla: sets only a mesh and is hidden from the shop list.
/// </summary>
public class PenzillaDescription : PenguinDescription {
	public PenzillaDescription(int id) : base(id) {
		meshName = "CharacterMesh/penzilla";
		hideInShop = true;
	}
}
