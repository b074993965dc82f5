/*
 * Shares the game-over result on Twitter: after capturing a screenshot it uses the native tweet
 * sheet when available, and otherwise opens the in-game share menu with a default caption. The
 * coroutines run on MainController, so they keep going if this button's object is deactivated.
 */
using System.Collections;
using Prime31;
using Utils;
using UnityEngine;

public class TwitterShareButton : MenuElement
{
	public ShareMenu shareMenu;
	public GameOverMenu gameOverMenu;
	
	public override void Start ()
	{
		base.Start();

		gameOverMenu = menuBase as GameOverMenu;
	}

	void OnClick()
	{
		if(TwitterAccess.IsTweetSheetSupported() && TwitterAccess.CanUserTweet()){

			MainController.instance.StartCoroutine(ShowTweetComposer());

		}else{
		
			MainController.instance.StartCoroutine(ShowShareMenu());

		}
	}

	IEnumerator ShowTweetComposer()
	{
		// Waits for the capture so screenshotPath is set before the composer reads it.
		yield return MainController.instance.StartCoroutine(gameOverMenu.CaptureScreenShot ());
		
		TwitterAccess.tweetSheetCompleted -= OnTweetSheetCompleted;
		TwitterAccess.tweetSheetCompleted += OnTweetSheetCompleted;
		TwitterAccess.ShowTweetComposer(CreateDefaultCaption(), gameOverMenu.screenshotPath, LocalizationUtils.Get("TwitterPostAttachedURL"));

		AnalyticManager.LogScreen("Share Screenshot Twitter Composer");
	}

	void OnTweetSheetCompleted(bool success){
		TwitterAccess.tweetSheetCompleted -= OnTweetSheetCompleted;

		if(success){
			AnalyticManager.LogEvent("ScreenshotTweetSheetSuccess");
		}else{
			AnalyticManager.LogEvent("ScreenshotTweetSheetFailed");
		}
	}

	IEnumerator ShowShareMenu()
	{
		yield return MainController.instance.StartCoroutine(gameOverMenu.CaptureScreenShot ());

		menuBase.ActivateNextMenu(shareMenu, false, false);
		
		shareMenu.SetCaption(CreateDefaultCaption());

		AnalyticManager.LogScreen("Share Screenshot Twitter Popup");
	}

	string CreateDefaultCaption()
	{
		// The replacement must be set before Get so the caption embeds the distance; for example,
		// 1234.7 becomes 1234.
		LocalizationUtils.SetReplacementText("distance", Mathf.FloorToInt(MainGame.instance.distance).ToString());
		string caption = LocalizationUtils.Get("Default Twitter Caption");
		return caption;
	}
}
