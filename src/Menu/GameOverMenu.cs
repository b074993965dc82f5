/*
 * Game over screen that owns the run's screenshot. The capture happens at most once per menu
 * instance. The listed objects are hidden and the photo layout shown for one rendered frame, the
 * platform saves the frame to a file, and the UI is restored. Later callers wait for that file,
 * then copy it to the photo album or load it into a texture for the share menu. The loaded texture
 * is cached and destroyed with this menu.
 */
using System.Collections;
using System.IO;

using UnityEngine;
using Utils;

public class GameOverMenu : MenuBase {
    public GameObject photoLayout;
    public GameObject[] hideGameObjects;

    private string screenshotFileName = "temp/screenshot.png";
    private bool screenshotCaptured = false;

	public string screenshotPath;
    public Texture2D screenshotTexture;

    public void Start() {
		// The full file path comes from the platform. The file existence checks and texture
		// loading below use this path.
		screenshotPath = MainController.instance.platform.GetScreenshotPath(screenshotFileName);
	}
	
	private void OnEnable () {
		animation.Play();
	}

	public IEnumerator CaptureScreenShot() {
		// The flag is set before the first yield, so a second caller during the capture skips
		// straight to waiting for the file.
		if (!screenshotCaptured) {
			screenshotCaptured = true;
			foreach (GameObject hideGameObject in hideGameObjects) {
				NGUITools.SetActive(hideGameObject, false);
			}
			NGUITools.SetActive(photoLayout, true);
			
			// Waiting until the end of the frame means the captured frame is rendered with the
			// photo layout showing and the hidden objects gone.
			yield return new WaitForEndOfFrame();
			MainController.instance.platform.CaptureScreenshot(screenshotFileName);
			
			NGUITools.SetActive(photoLayout, false);
			foreach (GameObject hideGameObject in hideGameObjects) {
				NGUITools.SetActive(hideGameObject, true);
			}
		}
		// Every caller, including repeat callers, waits until the file exists.
		yield return MainController.instance.StartCoroutine(WaitForScreenshotToExist());
	}
    
	public IEnumerator CaptureScreenShotToAlbum() {
		yield return MainController.instance.StartCoroutine(CaptureScreenShot());
		MainController.instance.platform.CopyImageToPhotoAlbum(screenshotPath, "Super Penguins");
		yield return new WaitForEndOfFrame();
		MainController.instance.platform.showNativeAlert(null, LocalizationUtils.Get("ScreenshotSavedToPhotoAlbum"), new string[] { LocalizationUtils.Get("OK") });
	}

	/// <summary>
	/// Reads the file only once. Later calls reuse the cached texture for the given material.
	/// </summary>
	public IEnumerator CaptureScreenShotToTexture(Material material) {
		yield return MainController.instance.StartCoroutine(CaptureScreenShot());
		if (screenshotTexture == null) {
	        WWW www = new WWW("file://" + screenshotPath);
	        yield return www;
	        screenshotTexture = www.texture;
			www.Dispose();
		}
        material.mainTexture = screenshotTexture;
	}
	
	public IEnumerator WaitForScreenshotToExist() {
		// Polls once per frame for at most 300 frames and then returns even if the file never
		// appeared.
		for (int frame = 0; !File.Exists(screenshotPath) && frame < 5 * 60; frame++) {
			yield return null;
		}
	}

    /// <summary>
    /// The texture is created at runtime when loaded, so it is destroyed here along with its owner.
    /// </summary>
    private void OnDestroy() {
        if (screenshotTexture != null) {
            Destroy(screenshotTexture);
        }
    }
}
