/*
 * Yellow penguin: sets its mesh, icon, sound and feed keys. It shares its icon with the black
 * penguin and is unlocked by a HasFacebookLikeRequirement instead of a price.
 */
using Requirements;

public class YellowPenguinDescription : PenguinDescription {
	public YellowPenguinDescription(int id) : base(id) {
		meshName = "CharacterMesh/penguin_yellow";
		iconName = "superpenguin_fb_feed_02";
		soundName = "CharacterSelection/PenguinSoundYellow";
		unlockFeedMessage = "UnlockPenguinFeedMessage2003";
		unlockFeedCaption = "UnlockPenguinFeedCaption2003";
		unlockFeedLinkText = "UnlockPenguinFeedLinkText2003";
		unlockFeedLinkUrl = "UnlockPenguinFeedLinkUrl2003";
		unlockFeedImageLinkUrl = "UnlockPenguinFeedImageUrl2003";
	}

	/// <summary>
	/// This override replaces the base rule, so unlocking depends on this requirement rather than
	/// on inventory ownership.
	/// </summary>
	protected override Requirement CreateUnlockRequirement() {
		return new HasFacebookLikeRequirement();
	}
}
