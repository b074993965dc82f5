/*
 * Shows at most one launch ad per run, from a randomly chosen provider. The provider is picked
 * among those whose IsSupported returns true and is cached in a static field. ShouldShow requires
 * that nothing has been shown yet and that the launch count is above 1. Start either shows a
 * Tapjoy featured app now, waits for it to load, or shows a Chartboost interstitial. A resume
 * after a Tapjoy app has been shown triggers one tap-points check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utils;

public class ShowTapjoyFeaturedApp : MonoBehaviour
{
    public static bool shown = false;

    public static bool ShouldShow()
    {
        // A launch count above 1 skips the first launch. Reading provider here may make the random
        // pick.
        return !shown && provider != AdProvider.Null && Prefs.GetInt("GameLaunchCount", 0) > 1;
    }

    private enum AdProvider
    {
        Null,
        Chartboost,
        Tapjoy
    }

    private static AdProvider _provider;

    private static AdProvider provider
    {
        get
        {
            // Null doubles as "not chosen yet", so when no provider is supported the check runs
            // again on every access.
            if (_provider == AdProvider.Null)
            {
                var adProviders = new List<AdProvider>();

                if (Chartboost.IsSupported())
                {
                    adProviders.Add(AdProvider.Chartboost);
                }

                if (Tapjoy.IsSupported())
                {
                    adProviders.Add(AdProvider.Tapjoy);
                }

                if (adProviders.Count > 0)
                {
                    _provider = RandomUtils.PickRandomFromArray(adProviders);
                }
            }
             
            return _provider;
        }
    }

    private bool checkTappointsEarned;
    
    void Start()
    {
        if (provider == AdProvider.Tapjoy)
        {
            if (Tapjoy.IsFeaturedAppReady())
            {
                shown = true;
                checkTappointsEarned = true;
                Tapjoy.ShowFeaturedApp();
            }
            else
            {
                // If the app isn't ready yet, the handler waits for the load event, then shows the
                // app and unsubscribes.
                Tapjoy.featuredAppDidLoadEvent += OnFeaturedAppDidLoad;
            }
        }
        else if (provider == AdProvider.Chartboost)
        {
            shown = true;
            // Passes a null location.
            Chartboost.ShowInterstitial(null);
        }
    }

    void OnDisable()
    {
        // Removing a handler that was never added does nothing for C# events, so this runs safely
        // whichever path Start took.
        Tapjoy.featuredAppDidLoadEvent -= OnFeaturedAppDidLoad;
    }

    void OnFeaturedAppDidLoad(Hashtable data)
    {
        shown = true;
        checkTappointsEarned = true;
        Tapjoy.featuredAppDidLoadEvent -= OnFeaturedAppDidLoad;
        Tapjoy.ShowFeaturedApp();
    }

    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            // Cleared first, so the check runs only once for each featured app shown, on the first
            // resume after it.
            if (checkTappointsEarned)
            {
                checkTappointsEarned = false;
                Tapjoy.CheckTappointsEarned();
            }
        }
    }
}
