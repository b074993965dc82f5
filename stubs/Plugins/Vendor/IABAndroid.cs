// Stand-in for Prime31's Android in-app billing plugin (IABAndroid, IABAndroidManager): no store pays, so purchases fail unless a test lets them succeed.
#pragma warning disable CS0067
using System;
using UnityEngine;

public static class IABAndroid
{
	public static bool testPurchasesSucceed;

	public static void enableLogging(bool shouldEnable)
	{
		Debug.Log("IABAndroid.enableLogging " + shouldEnable);
	}

	public static void init(string publicKey)
	{
		Debug.Log("IABAndroid.init");
	}

	public static void purchaseProduct(string productId)
	{
		Debug.Log("IABAndroid.purchaseProduct " + productId + (testPurchasesSucceed ? ": paid" : ": not paid"));
		IABAndroidManager.Answer(productId, testPurchasesSucceed);
	}
}

public static class IABAndroidManager
{
	public static event Action<string, string> purchaseSucceededEvent;
	public static event Action<string, string> purchaseFailedEvent;
	public static event Action<string, string> purchaseCancelledEvent;

	internal static void Answer(string productId, bool paid)
	{
		Action<string, string> answer = paid ? purchaseSucceededEvent : purchaseFailedEvent;
		if (answer != null)
		{
			answer(productId, string.Empty);
		}
	}
}
