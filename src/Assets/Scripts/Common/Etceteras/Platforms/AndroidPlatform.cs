/*
 * Android platform returned by BasePlatform.CreatePlatform on Android. It passes review prompts,
 * web views, progress dialogs and alerts to EtceteraAndroid, and opens the store page through a
 * market URL. Images are copied into a folder per title before being saved to the gallery.
 */
using UnityEngine;
using System.IO;

public class AndroidPlatform : BasePlatform {
	
	/// <summary>
	/// OpenAskForReviewPage appends the package name to this prefix to open the app's store
	/// listing.
	/// </summary>
	private static string ASK_FOR_REVIEW_BASE_URL = "market://details?id=";

	public override void AskForReview (int launchCount, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, string iTunesUrl, string appPackageName) {
		// The iTunes URL is ignored on Android; the package name identifies the app, and the last
		// argument is passed as false.
		EtceteraAndroid.askForReview(launchCount, hoursUntilFirstPrompt, hoursBetweenPrompts, title, message, appPackageName, false);
	}
	
	public override void OpenAskForReviewPage(string iTuneAppId, string appPackageName) {
		Application.OpenURL(ASK_FOR_REVIEW_BASE_URL + appPackageName);
	}
	
	public override void CopyImageToPhotoAlbum(string path, string title) {
		// Android save to gallery is messed up, so create sub directory to save it instead
		string subdirectoryPath = Application.persistentDataPath + "/" + title;
		if (!Directory.Exists(subdirectoryPath)) {
			Directory.CreateDirectory(subdirectoryPath);
		}
		
		// The number of files already in the folder numbers the new copy, so with two files
		// present it is named screenshot2.png.
		string[] files = Directory.GetFiles(subdirectoryPath);
		string destinationFilePath = Path.Combine(subdirectoryPath, "screenshot" + files.Length + ".png");
		File.Copy(path, destinationFilePath);
		EtceteraAndroid.saveImageToGallery(destinationFilePath, string.Empty);
	}
	
	public override void ShowWebPage(string url) {
		EtceteraAndroid.showWebView(string.Empty, url);
	}
	
	public override bool SupportNativeLoadingAnimation() {
		return false;
	}
	
	public override void ShowNativeLoadingAnimation(string message) {
		if (message == null) {
			message = string.Empty;
		}
		EtceteraAndroid.showProgressDialog(string.Empty, message);
	}
	
	public override void HideNativeLoadingAnimation() {
		EtceteraAndroid.hideProgressDialog();
	}
	
	public override void showNativeAlert(string title, string message, string[] buttons) {
		DebugUtils.AssertTrue (buttons.Length > 0, "need to specify at least one button for the alert");
		
		if (title == null) {
			title = string.Empty;
		}
		
		if (message == null) {
			message = string.Empty;
		}
		// Only the first two buttons are used: one button shows a single-button alert, and two or
		// more show a two-button alert. An empty array shows nothing.
		if (buttons.Length > 0) {
			if (buttons.Length == 1) {
	  			EtceteraAndroid.showAlert(title, message, buttons[0]);
	  		} else {
	  			EtceteraAndroid.showAlert(title, message, buttons[0], buttons[1]);
	  		}
		}
	}

	/// <summary>
	///	 on Android we need to specify filename in CaptureScreenshot
	/// </summary> 
	/// <returns>
	/// true
	/// </returns>
	protected override bool UseFileNameInCaptureScreenshot() {
		return true;
	}
}
