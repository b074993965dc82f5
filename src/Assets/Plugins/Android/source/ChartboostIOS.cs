/*
 * iOS back end: API calls go to ChartBoostBinding, and ChartBoostManager events are translated
 * into Chartboost's shared raise methods. Dismissing, closing and clicking an interstitial all
 * count as finishing it. More-apps readiness is tracked locally from the cache event rather than
 * asked of the binding.
 */
using Upgrades;
using Upgrades.Descriptions;
using UnityEngine;

public class ChartboostIOS : ChartboostBase
{
    public ChartboostIOS()
    {
        ChartBoostManager.didDismissInterstitialEvent += OnDidDismissInterstitialEvent;
        ChartBoostManager.didCloseInterstitialEvent += OnDidCloseInterstitialEvent;
        ChartBoostManager.didClickInterstitialEvent += OnDidClickInterstitialEvent;
        ChartBoostManager.didFinishMoreAppsEvent += OnDidFinishMoreAppsEvent;
        ChartBoostManager.didFailToLoadInterstitialEvent += OnDidFailToLoadInterstitialEvent;
        ChartBoostManager.didFailToLoadMoreAppsEvent += OnDidFailToLoadMoreAppsEvent;
        ChartBoostManager.didCacheMoreAppsEvent += OnDidCacheMoreAppsEvent;
    }
    
    /// <summary>
    /// Dismiss, close and click all report a finished interstitial. If the manager sends more than
    /// one of these for a single ad, didFinishInterstitialEvent fires once per callback.
    /// </summary>
    public void OnDidDismissInterstitialEvent(string message)
    {
        Chartboost.OnDidFinishInterstitialEvent(message);
    }

    public void OnDidCloseInterstitialEvent(string message)
    {
        Chartboost.OnDidFinishInterstitialEvent(message);
    }
    
    public void OnDidClickInterstitialEvent(string message)
    {
        Chartboost.OnDidFinishInterstitialEvent(message);
    }

    public void OnDidFinishMoreAppsEvent(string message)
    {
        Chartboost.OnDidFinishMoreAppsEvent(message);
    }
    
    /// <summary>
    /// The failure message is dropped because the shared event carries no arguments.
    /// </summary>
    public void OnDidFailToLoadInterstitialEvent(string message)
    {
        Chartboost.OnDidFailToLoadInterstitialEvent();
    }
    
    public void OnDidFailToLoadMoreAppsEvent()
    {
        Chartboost.OnDidFailToLoadMoreAppsEvent();
    }
    
    /// <summary>
    /// Set by didCacheMoreAppsEvent and cleared when a new cache request starts; HasCachedMoreApps
    /// reads only this flag.
    /// </summary>
    private bool cachedMoreApps;
    public void OnDidCacheMoreAppsEvent()
    {
        cachedMoreApps = true;
    }
    
    public override void Init(string appId, string appSignature)
    {
        ChartBoostBinding.init(appId, appSignature);
    }
    
    public override void CacheInterstitial(string location)
    {
        ChartBoostBinding.cacheInterstitial(location);
    }

    public override bool HasCachedInterstitial(string location)
    {
        return ChartBoostBinding.hasCachedInterstitial(location);
    }    
    
    public override void ShowInterstitial(string location)
    {
        ChartBoostBinding.showInterstitial(location);
    }    
    
    public override void CacheMoreApps()
    {
        // Cleared before the request, so HasCachedMoreApps stays false until the next cache event
        // arrives.
        cachedMoreApps = false;
        ChartBoostBinding.cacheMoreApps();
    }
    
    public override bool HasCachedMoreApps()
    {
        return cachedMoreApps;
    }
    
    public override void ShowMoreApps()
    {
        ChartBoostBinding.showMoreApps();
    }
}
