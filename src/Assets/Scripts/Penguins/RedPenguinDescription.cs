/// <summary>
/// Red penguin: sets its mesh, icon, sound and unlock feed keys, whose suffix matches id 2001, and
/// gives it a purchase cost of 25000.
/// </summary>
public class RedPenguinDescription : PenguinDescription {
	public RedPenguinDescription(int id) : base(id) {
		meshName = "CharacterMesh/penguin_red";
		iconName = "superpenguin_fb_feed_01";
		soundName = "CharacterSelection/PenguinSoundRed";
		SetPurchasableCost(25000);
		unlockFeedMessage = "UnlockPenguinFeedMessage2001";
		unlockFeedCaption = "UnlockPenguinFeedCaption2001";
		unlockFeedLinkText = "UnlockPenguinFeedLinkText2001";
		unlockFeedLinkUrl = "UnlockPenguinFeedLinkUrl2001";
		unlockFeedImageLinkUrl = "UnlockPenguinFeedImageUrl2001";
	}
}
