/*
 * Static front end for interstitial and more-apps ads. API calls are forwarded to the
 * ChartboostBase held in chartboostBase. Platform callbacks come back through the On... methods,
 * which raise the matching static events for game code. The static constructor installs the
 * Android back end, and that back end's constructor subscribes to the native manager events, so
 * the first use of this class wires up the whole callback chain.
 */
using UnityEngine;

public class Chartboost
{
    /// <summary>
    /// This field is public and writable, so another back end can be assigned. The API methods call
    /// through it directly, so it must be non-null whenever they are used.
    /// </summary>
    static public ChartboostBase chartboostBase;
    
    static Chartboost()
    {
        chartboostBase = new ChartboostAndroidBase();
    }
    
    static public event System.Action<string> didFinishInterstitialEvent;
    static public event System.Action<string> didFinishMoreAppsEvent;
    static public event System.Action didFailToLoadInterstitialEvent;
    static public event System.Action didFailToLoadMoreAppsEvent;
    
    /// <summary>
    /// Raises the event only when a handler is attached; if no handler is attached, the callback is
    /// dropped. The other three raise methods follow the same rule.
    /// </summary>
    static public void OnDidFinishInterstitialEvent(string message)
    {
        if (didFinishInterstitialEvent != null)
        {
            didFinishInterstitialEvent(message);
        }
    }
    
    static public void OnDidFinishMoreAppsEvent(string message)
    {
        if (didFinishMoreAppsEvent != null)
        {
            didFinishMoreAppsEvent(message);
        }
    }
    
    static public void OnDidFailToLoadInterstitialEvent()
    {
        if (didFailToLoadInterstitialEvent != null)
        {
            didFailToLoadInterstitialEvent();
        }
    }

    static public void OnDidFailToLoadMoreAppsEvent()
    {
        if (didFailToLoadMoreAppsEvent != null)
        {
            didFailToLoadMoreAppsEvent();
        }
    }
    
    #region Chart Boost API
    
    /// <summary>
    /// Returns true whenever the field is set. The static constructor sets it, so this holds unless
    /// something later assigns null.
    /// </summary>
    static public bool IsSupported()
    {
        return (chartboostBase != null);
    }
    
    static public void Init(string appId, string appSignature)
    {
        chartboostBase.Init(appId, appSignature);
    }
    
    static public void CacheInterstitial(string location)
    {
        chartboostBase.CacheInterstitial(location);
    }
    
    static public bool HasCachedInterstitial(string location)
    {
        return chartboostBase.HasCachedInterstitial(location);
    }    
    
    static public void ShowInterstitial(string location)
    {
        chartboostBase.ShowInterstitial(location);
    }  
    
    static public void CacheMoreApps()
    {
        chartboostBase.CacheMoreApps();
    }
    
    static public bool HasCachedMoreApps()
    {
        return chartboostBase.HasCachedMoreApps();
    }
    
    static public void ShowMoreApps()
    {
        chartboostBase.ShowMoreApps();
    }
    #endregion
    
    
}
