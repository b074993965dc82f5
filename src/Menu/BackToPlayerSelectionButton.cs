/*
 * On click, returns to the player selection scene and asks the platform to show a review prompt,
 * passing localized title and body text and the app identifiers.
 */
using UnityEngine;

public class BackToPlayerSelectionButton : MonoBehaviour {
	
	public BackToPlayerSelectionButton() {}
	
	public void OnClick() {
		MainController.instance.SetRootScene("Scenes/PlayerSelectionScene");
        MainController.instance.platform.AskForReview(2, 48, 48, Localization.instance.Get("AskForReviewTitle"), Localization.instance.Get("AskForReviewBody"), MainController.instance.iTuneAppId, "com.melvadex.penguin");
	}
}
