/// <summary>
/// Purple penguin: sets its mesh, icon, sound and unlock feed keys, whose suffix matches id 2002,
/// and gives it a purchase cost of 5000.
/// </summary>
public class PurplePenguinDescription : PenguinDescription {
	public PurplePenguinDescription(int id) : base(id) {
		meshName = "CharacterMesh/penguin_purple";
		iconName = "superpenguin_fb_feed_03";
		soundName = "CharacterSelection/PenguinSoundPurple";
		SetPurchasableCost(5000);
		unlockFeedMessage = "UnlockPenguinFeedMessage2002";
		unlockFeedCaption = "UnlockPenguinFeedCaption2002";
		unlockFeedLinkText = "UnlockPenguinFeedLinkText2002";
		unlockFeedLinkUrl = "UnlockPenguinFeedLinkUrl2002";
		unlockFeedImageLinkUrl = "UnlockPenguinFeedImageUrl2002";
	}
}
