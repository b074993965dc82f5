/// <summary>
/// Beaver penguin: sets its mesh, icon, sound and unlock feed keys, whose suffix matches its id
/// 2008, and gives it a purchase cost of 75000.
/// </summary>
public class BeaverPenguinDescription : PenguinDescription {
	public BeaverPenguinDescription(int id) : base(id) {
		meshName = "CharacterMesh/penguin_beaver";
		iconName = "superpenguin_fb_feed_07";
		soundName = "CharacterSelection/PenguinSoundBeaver";
		SetPurchasableCost(75000);
		unlockFeedMessage = "UnlockPenguinFeedMessage2008";
		unlockFeedCaption = "UnlockPenguinFeedCaption2008";
		unlockFeedLinkText = "UnlockPenguinFeedLinkText2008";
		unlockFeedLinkUrl = "UnlockPenguinFeedLinkUrl2008";
		unlockFeedImageLinkUrl = "UnlockPenguinFeedImageUrl2008";
	}
}
