/*
 * Android back end for Chartboost: API calls go straight to the matching ChartBoostAndroid static
 * methods, and the four ChartBoostAndroidManager events are relayed into Chartboost's static raise
 * methods.
 */
using UnityEngine;

public class ChartboostAndroidBase : ChartboostBase
{
    /// <summary>
    /// Subscribes to the static manager events and never unsubscribes. Chartboost's static
    /// constructor creates one instance, so each manager event reaches Chartboost once through this
    /// relay.
    /// </summary>
    public ChartboostAndroidBase()
    {
        ChartBoostAndroidManager.didFinishInterstitialEvent += OnDidFinishInterstitialEvent;
        ChartBoostAndroidManager.didFinishMoreAppsEvent += OnDidFinishMoreAppsEvent;
        ChartBoostAndroidManager.didFailToLoadInterstitialEvent += OnDidFailToLoadInterstitialEvent;
        ChartBoostAndroidManager.didFailToLoadMoreAppsEvent += OnDidFailToLoadMoreAppsEvent;
    }

    public void OnDidFinishInterstitialEvent(string message)
    {
        Chartboost.OnDidFinishInterstitialEvent(message);
    }

    public void OnDidFinishMoreAppsEvent(string message)
    {
        Chartboost.OnDidFinishMoreAppsEvent(message);
    }

    public void OnDidFailToLoadInterstitialEvent()
    {
        Chartboost.OnDidFailToLoadInterstitialEvent();
    }

    public void OnDidFailToLoadMoreAppsEvent()
    {
        Chartboost.OnDidFailToLoadMoreAppsEvent();
    }
    
    public override void Init(string appId, string appSignature)
    {
        ChartBoostAndroid.init(appId, appSignature);
    }
    
    public override void CacheInterstitial(string location)
    {
        ChartBoostAndroid.cacheInterstitial(location);
    }

    /// <summary>
    /// Cache state comes from the native side, whereas the iOS back end tracks more-apps caching
    /// itself.
    /// </summary>
    public override bool HasCachedInterstitial(string location)
    {
        return ChartBoostAndroid.hasCachedInterstitial(location);
    }    
    
    public override void ShowInterstitial(string location)
    {
        ChartBoostAndroid.showInterstitial(location);
    } 
    
    public override void CacheMoreApps()
    {
        ChartBoostAndroid.cacheMoreApps();
    }

    public override bool HasCachedMoreApps()
    {
        return ChartBoostAndroid.hasCachedMoreApps();
    }
    
    public override void ShowMoreApps()
    {
        ChartBoostAndroid.showMoreApps();
    }    
}
