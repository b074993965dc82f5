/// <summary>
/// Robotto penguin: sets its mesh, icon, sound and unlock feed keys, whose suffix matches id 2006,
/// and gives it a purchase cost of 75000.
/// </summary>
public class RobottoPenguinDescription : PenguinDescription {
	public RobottoPenguinDescription(int id) : base(id) {
		meshName = "CharacterMesh/penguin_robotto";
		iconName = "superpenguin_fb_feed_05";
		soundName = "CharacterSelection/PenguinSoundRobotto";
		SetPurchasableCost(75000);
		unlockFeedMessage = "UnlockPenguinFeedMessage2006";
		unlockFeedCaption = "UnlockPenguinFeedCaption2006";
		unlockFeedLinkText = "UnlockPenguinFeedLinkText2006";
		unlockFeedLinkUrl = "UnlockPenguinFeedLinkUrl2006";
		unlockFeedImageLinkUrl = "UnlockPenguinFeedImageUrl2006";
	}
}
