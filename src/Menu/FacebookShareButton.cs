/*
 * Opens the share menu from the game over screen. It first captures the screenshot, then shows the
 * share menu with a default caption containing the run's distance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utils;

public class FacebookShareButton : MenuElement {
    public ShareMenu shareMenu;
    public GameOverMenu gameOverMenu;
	
	public FacebookShareButton() {
	}
	
	public override void Start () {
		base.Start();
		this.gameOverMenu = menuBase as GameOverMenu;
	}
	
	private void OnClick() {
		// Runs on `MainController` so the sequence keeps going after menus change.
		MainController.instance.StartCoroutine(ShowShareMenu());
	}
	
	private IEnumerator ShowShareMenu() {
		// The share menu is activated only after the capture, so it loads a finished screenshot
		// file.
		yield return MainController.instance.StartCoroutine(gameOverMenu.CaptureScreenShot());
		menuBase.ActivateNextMenu(shareMenu, false, false);
		// The "distance" replacement must be set before the default caption is localized. The
		// distance is rounded down.
		LocalizationUtils.SetReplacementText("distance",Mathf.FloorToInt(MainGame.instance.distance).ToString());
		shareMenu.SetCaption(LocalizationUtils.Get("Default Facebook Caption"));

        AnalyticManager.LogScreen("Share Screenshot Facebook Popup");
	}
}
