using UnityEngine;
using System.IO;

/// <summary>
/// Per-platform hooks. Defaults either do nothing or use plain Unity calls, and subclasses override
/// what their platform supports.
/// </summary>
public abstract class BasePlatform {
	
	/// <summary>
	/// Any platform not listed here, including the editor, gets NullPlatform.
	/// </summary>
	public static BasePlatform CreatePlatform() {
		switch (Application.platform) {
		case RuntimePlatform.Android:
			return new AndroidPlatform();
		case RuntimePlatform.IPhonePlayer:
			return new IOSPlatform();
		case RuntimePlatform.OSXWebPlayer:
		case RuntimePlatform.WindowsWebPlayer:
			return new WebPlatform();
		default:
			return new NullPlatform();
		}
	}

	public virtual void AskForReview(int launchCount, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, string iTunesAppId, string appPackageName) {
	}
	
	public virtual void OpenAskForReviewPage(string iTuneAppId, string appPackageName) {
	}
	
	public virtual void CaptureScreenshotToPhotoAlbum() {
	}
	
	public virtual string GetScreenshotPath(string fileName) {
		return Application.persistentDataPath + "/" + fileName;
	}
	
	public virtual void CaptureScreenshot(string fileName) {
		string path = GetScreenshotPath(fileName);
		// Deleting first means a file at this path afterwards comes from this capture.
		// Application.CaptureScreenshot writes later in the frame, not on return.
		if (File.Exists(path)) {
			File.Delete(path);
		}
		
		// The delete above always uses the full path, whichever form is passed to Unity here.
		if (UseFileNameInCaptureScreenshot()) {
			Application.CaptureScreenshot(fileName);
		} else {
			Application.CaptureScreenshot(path);
		}
	}
	
	/// <summary>
	///	Unity's doc has outdated information. Using filename classifier doesn't save image into a folder, and instead save the screenshot to iPhotoAlbum directly
	/// </summary> 
	/// <returns>
	/// Whether to use filename when capturing screenshot
	/// </returns>
	protected virtual bool UseFileNameInCaptureScreenshot() {
		return false;
	}

	public virtual void CopyImageToPhotoAlbum(string path, string title) {
	}
	
	public virtual void ShowWebPage(string url) {
		Application.OpenURL(url);
	}
	
	public virtual void DeleteDirectory(string path, bool recreate) {
		if (Directory.Exists (path)) {
			// Recursive, so everything inside the folder goes too.
			Directory.Delete(path, true);
		}
		
		// recreate because Unity only allow app to write to sub directory of Application.persistentDataPath
		if (recreate) {
			Directory.CreateDirectory(path);
		}
	}
	
	public virtual bool SupportNativeLoadingAnimation() {
		return false;
	}
	
	/// <summary>
	///	Whether the NativeLoadingAnimation blocks the Game Thread (e.g. User input) when showing.
	///	If isNativeLoadingAnimationBlocking is true, HUD loading animation would need to be disable to avoid running both loading animation
	/// </summary> 
	/// <returns>
	/// Whether the NativeLoadingAnimation blocks the Unity Thread like HUD's etc
	/// </returns>
	public virtual bool IsNativeLoadingAnimationBlocking() {
		// The default assumes blocking, so HUD loading animations are kept off unless a platform
		// overrides this.
		return true;
	}	
	
	public virtual void ShowNativeLoadingAnimation(string message) {
	}
	
	public virtual void HideNativeLoadingAnimation() {
	}
	
	public virtual void showNativeAlert(string title, string message, string[] buttons) {
	}
	
}
