// Stand-in for the Prime31 Facebook plugin access: login succeeds locally, posts are logged, no like is claimed.
using System;
using UnityEngine;

public static class FacebookAccess
{
	public static event Action<bool, string> loginEvent;

	public static bool IsSupported()
	{
		return true;
	}

	public static void Login(params string[] permissions)
	{
		Debug.Log("Facebook login");
		if (loginEvent != null)
		{
			loginEvent(true, null);
		}
	}

	public static void PostImage(byte[] image, string caption)
	{
		Debug.Log("Facebook post image (" + image.Length + " bytes): " + caption);
	}

	public static void PostScore(int score)
	{
		Debug.Log("Facebook post score " + score);
	}

	public static void PublishAction(string action, string objectType, string objectUrl, Action<string, object> completion)
	{
		Debug.Log("Facebook publish " + action + " " + objectType + " " + objectUrl);
		completion(null, null);
	}

	public static void GetLikeStatus(string pageId, Action<string, bool> completion)
	{
		Debug.Log("Facebook like status of " + pageId + ": not liked");
		completion(null, false);
	}
}
