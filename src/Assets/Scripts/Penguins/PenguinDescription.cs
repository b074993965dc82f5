/*
 * Describes one selectable penguin: its id, asset names, shop and default flags, and the feed text
 * keys used when it is unlocked. SetupPenguin hides the extra parts and swaps this penguin's mesh
 * and material onto the model. The unlock requirement is built lazily on first access by a virtual
 * factory that subclasses override.
 */
using Requirements;

public class PenguinDescription : Description {
	public string meshName;
	public string iconName;
	public string soundName;
	public bool hideInShop;
	public bool isDefault;

	public string unlockFeedMessage;
	public string unlockFeedCaption;
	public string unlockFeedLinkText;
	public string unlockFeedLinkUrl;
	public string unlockFeedImageLinkUrl;

	private Requirement _unlockRequirement;

	public PenguinDescription(int id) {
		this.id = id;
	}

	public void SetupPenguin(UnityEngine.GameObject penguin) {
		PenguinParts.HideAllExtraParts(penguin);

		UnityEngine.SkinnedMeshRenderer meshRenderer = penguin.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>();
		UnityEngine.GameObject penguinMesh = GameObjectDatabase.instance.GetGameObject(meshName);
		meshRenderer.sharedMesh = penguinMesh.GetComponent<UnityEngine.MeshFilter>().sharedMesh;
		meshRenderer.sharedMaterial = penguinMesh.renderer.sharedMaterial;
	}

	public Requirement unlockRequirement {
		get {
			// A factory that returns null is asked again on every access.
			if (_unlockRequirement == null) {
				_unlockRequirement = CreateUnlockRequirement();
			}
			return _unlockRequirement;
		}
	}

	public bool RequiresUnlock() {
		return IsPurchasable() || unlockRequirement != null;
	}

	protected virtual Requirement CreateUnlockRequirement() {
		if (IsPurchasable()) {
			return new OwnsItemInInventoryRequirement(this);
		}
		return null;
	}
  
  public bool ContainsRequirement<T>() where T : Requirement {
    return unlockRequirement != null && unlockRequirement.ContainsRequirement(typeof(T));
  }
}
