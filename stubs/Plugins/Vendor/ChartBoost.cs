// Stand-in for the ChartBoost plugins (ChartBoostAndroid/ChartBoostAndroidManager, iOS ChartBoostBinding/ChartBoostManager): calls are logged, no ad is ever cached.
#pragma warning disable CS0067
using System;
using UnityEngine;

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature)
	{
		Debug.Log("ChartBoostAndroid.init " + appId);
	}

	public static void cacheInterstitial(string location)
	{
		Debug.Log("ChartBoostAndroid.cacheInterstitial " + location);
	}

	public static bool hasCachedInterstitial(string location)
	{
		return false;
	}

	public static void showInterstitial(string location)
	{
		Debug.Log("ChartBoostAndroid.showInterstitial " + location);
	}

	public static void cacheMoreApps()
	{
		Debug.Log("ChartBoostAndroid.cacheMoreApps");
	}

	public static bool hasCachedMoreApps()
	{
		return false;
	}

	public static void showMoreApps()
	{
		Debug.Log("ChartBoostAndroid.showMoreApps");
	}
}

public static class ChartBoostAndroidManager
{
	public static event Action<string> didFinishInterstitialEvent;
	public static event Action<string> didFinishMoreAppsEvent;
	public static event Action didFailToLoadInterstitialEvent;
	public static event Action didFailToLoadMoreAppsEvent;
}

public static class ChartBoostBinding
{
	public static void init(string appId, string appSignature)
	{
		Debug.Log("ChartBoostBinding.init " + appId);
	}

	public static void cacheInterstitial(string location)
	{
		Debug.Log("ChartBoostBinding.cacheInterstitial " + location);
	}

	public static bool hasCachedInterstitial(string location)
	{
		return false;
	}

	public static void showInterstitial(string location)
	{
		Debug.Log("ChartBoostBinding.showInterstitial " + location);
	}

	public static void cacheMoreApps()
	{
		Debug.Log("ChartBoostBinding.cacheMoreApps");
	}

	public static void showMoreApps()
	{
		Debug.Log("ChartBoostBinding.showMoreApps");
	}
}

public static class ChartBoostManager
{
	public static event Action<string> didDismissInterstitialEvent;
	public static event Action<string> didCloseInterstitialEvent;
	public static event Action<string> didClickInterstitialEvent;
	public static event Action<string> didFinishMoreAppsEvent;
	public static event Action<string> didFailToLoadInterstitialEvent;
	public static event Action didFailToLoadMoreAppsEvent;
	public static event Action didCacheMoreAppsEvent;
}
