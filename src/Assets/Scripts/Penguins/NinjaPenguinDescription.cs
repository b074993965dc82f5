/*
 * Ninja penguin: sets its mesh, icon, sound and feed keys. Instead of a price, it is unlocked by a
 * requirement that best-value coins were purchased.
 */
using Requirements;

public class NinjaPenguinDescription : PenguinDescription {
	public NinjaPenguinDescription(int id) : base(id) {
		meshName = "CharacterMesh/penguin_ninja";
		iconName = "superpenguin_fb_feed_04";
		soundName = "CharacterSelection/PenguinSoundNinja";
		unlockFeedMessage = "UnlockPenguinFeedMessage2009";
		unlockFeedCaption = "UnlockPenguinFeedCaption2009";
		unlockFeedLinkText = "UnlockPenguinFeedLinkText2009";
		unlockFeedLinkUrl = "UnlockPenguinFeedLinkUrl2009";
		unlockFeedImageLinkUrl = "UnlockPenguinFeedImageUrl2009";
	}

	/// <summary>
	/// This override replaces the base rule, so unlocking depends on this requirement rather than
	/// on inventory ownership.
	/// </summary>
	protected override Requirement CreateUnlockRequirement() {
		return new HasPurchasedBestValueCoinsRequirement();
	}
}
