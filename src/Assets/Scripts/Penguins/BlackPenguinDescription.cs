/// <summary>
/// Black penguin: sets its mesh, icon, sound and unlock feed keys, whose suffix matches id 2004,
/// and marks it as the default penguin with no purchase cost set.
/// </summary>
public class BlackPenguinDescription : PenguinDescription {
	public BlackPenguinDescription(int id) : base(id) {
		meshName = "CharacterMesh/penguin_black";
		iconName = "superpenguin_fb_feed_02";
		soundName = "CharacterSelection/PenguinSoundBlack";
		isDefault = true;
		unlockFeedMessage = "UnlockPenguinFeedMessage2004";
		unlockFeedCaption = "UnlockPenguinFeedCaption2004";
		unlockFeedLinkText = "UnlockPenguinFeedLinkText2004";
		unlockFeedLinkUrl = "UnlockPenguinFeedLinkUrl2004";
		unlockFeedImageLinkUrl = "UnlockPenguinFeedImageUrl2004";
	}
}
