// Stand-in for Prime31's EtceteraAndroid plugin: native alerts, web view, progress dialog, review prompt and gallery, logged.
using UnityEngine;

public static class EtceteraAndroid
{
	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, string packageName, bool isAmazonAppStore)
	{
		Debug.Log("EtceteraAndroid.askForReview " + packageName + " after " + launchesUntilPrompt + " launches: " + title + " / " + message);
	}

	public static void saveImageToGallery(string pathToPhoto, string title)
	{
		Debug.Log("EtceteraAndroid.saveImageToGallery " + pathToPhoto);
	}

	public static void showWebView(string title, string url)
	{
		Debug.Log("EtceteraAndroid.showWebView " + url);
	}

	public static void showProgressDialog(string title, string message)
	{
		Debug.Log("EtceteraAndroid.showProgressDialog " + message);
	}

	public static void hideProgressDialog()
	{
		Debug.Log("EtceteraAndroid.hideProgressDialog");
	}

	public static void showAlert(string title, string message, string positiveButton)
	{
		Debug.Log("EtceteraAndroid.showAlert " + title + " / " + message + " [" + positiveButton + "]");
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Debug.Log("EtceteraAndroid.showAlert " + title + " / " + message + " [" + positiveButton + "] [" + negativeButton + "]");
	}
}
