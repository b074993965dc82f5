/*
 * Posts the share menu's caption and screenshot to Twitter, logging in first if needed; if Twitter
 * is not yet initialized, it waits for the init event and then runs the click again.
 */
using UnityEngine;
using Prime31;

public class TwitterPostButton : MenuElement
{
	public ShareMenu shareMenu;
	
	public override void Start ()
	{
		base.Start();

		shareMenu = menuBase as ShareMenu;
	}

	void OnClick()
	{
		if(TwitterAccess.IsInitialized()){

			if(TwitterAccess.IsLoggedIn()){

				PostMessage();

			}else{
				// Clears earlier handlers so repeated clicks do not post more than once after a
				// single login.
				RemoveLoginEvents();
				TwitterAccess.twitterLoginFailed += LoginFailed;
				TwitterAccess.twitterLogin += LoggedIn;
				TwitterAccess.ShowOauthLoginDialog();
			}
		}else{
			// Remove-then-add keeps one subscription however often the button is clicked.
			TwitterAccess.twitterInitialized -= OnTwitterInitialized;
			TwitterAccess.twitterInitialized += OnTwitterInitialized;
		}
	}

	void PostMessage(){
		TwitterAccess.PostStatusUpdate(shareMenu.GetCaption(), shareMenu.gameOverMenu.screenshotPath, shareMenu.screenshotTexture);
		menuBase.BackToPreviousMenu();
		AnalyticManager.LogEvent("ScreenshotTwitterShared");
	}

	void OnTwitterInitialized(){
		TwitterAccess.twitterInitialized -= OnTwitterInitialized;
		OnClick();
	}

	void LoggedIn(){
		RemoveLoginEvents();
		PostMessage();
	}

	void LoginFailed(string message){
		RemoveLoginEvents();
		DebugUtils.Log("twitterLoginFailed: " + message);
	}

	void RemoveLoginEvents(){
		TwitterAccess.twitterInitialized -= OnTwitterInitialized;
		TwitterAccess.twitterLogin -= LoggedIn;
		TwitterAccess.twitterLoginFailed -= LoginFailed;
	}
}
