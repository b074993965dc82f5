/// <summary>
/// Platypus penguin: sets its mesh, icon, sound and unlock feed keys, whose suffix matches id 2007,
/// and gives it a purchase cost of 100000.
/// </summary>
public class PlatypusPenguinDescription : PenguinDescription {
	public PlatypusPenguinDescription(int id) : base(id) {
		meshName = "CharacterMesh/penguin_platypus";
		iconName = "superpenguin_fb_feed_06";
		soundName = "CharacterSelection/PenguinSoundPlatypus";
		SetPurchasableCost(100000);
		unlockFeedMessage = "UnlockPenguinFeedMessage2007";
		unlockFeedCaption = "UnlockPenguinFeedCaption2007";
		unlockFeedLinkText = "UnlockPenguinFeedLinkText2007";
		unlockFeedLinkUrl = "UnlockPenguinFeedLinkUrl2007";
		unlockFeedImageLinkUrl = "UnlockPenguinFeedImageUrl2007";
	}
}
