/*
 * Saves the game over screenshot to the photo album, then deactivates itself so it cannot be
 * pressed again.
 */
using UnityEngine;
using Utils;

public class ScreenshotButton : MenuElement {
	private GameOverMenu gameOverMenu;
	
	public ScreenshotButton() {
	}
	
	public override void Start () {
		base.Start();
		this.gameOverMenu = menuBase as GameOverMenu;
	}
	
	public void OnClick() {
		// Runs on `MainController` because the next line deactivates this button, which would stop
		// its own coroutines.
		MainController.instance.StartCoroutine(gameOverMenu.CaptureScreenShotToAlbum());
		GameObjectUtils.SetForceInactive(this.gameObject, true);
        AnalyticManager.LogEvent("PhotoTaken");
	}
}
