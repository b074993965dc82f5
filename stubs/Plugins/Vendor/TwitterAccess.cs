// Stand-in for the Prime31 Twitter plugin access: the OAuth login succeeds locally, tweets are logged.
#pragma warning disable CS0067
using System;
using UnityEngine;

namespace Prime31
{
	public static class TwitterAccess
	{
		static bool loggedIn;

		public static event Action twitterInitialized;
		public static event Action twitterLogin;
		public static event Action<string> twitterLoginFailed;
		public static event Action<bool> tweetSheetCompleted;

		public static bool IsInitialized()
		{
			return true;
		}

		public static bool IsLoggedIn()
		{
			return loggedIn;
		}

		public static bool IsTweetSheetSupported()
		{
			return Application.platform == RuntimePlatform.IPhonePlayer;
		}

		public static bool CanUserTweet()
		{
			return loggedIn;
		}

		public static void ShowOauthLoginDialog()
		{
			Debug.Log("Twitter login");
			loggedIn = true;
			if (twitterLogin != null)
			{
				twitterLogin();
			}
		}

		public static void ShowTweetComposer(string status, string imagePath, string link)
		{
			Debug.Log("Twitter tweet sheet: " + status + " " + link + " " + imagePath);
			if (tweetSheetCompleted != null)
			{
				tweetSheetCompleted(true);
			}
		}

		public static void PostStatusUpdate(string status, string imagePath, Texture2D image)
		{
			Debug.Log("Twitter status update: " + status + " " + imagePath);
		}
	}
}
