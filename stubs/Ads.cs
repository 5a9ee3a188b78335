// Stand-ins for the two ad plug-ins, Unity Ads and AdMob: no network, no ads drawn. Each keeps the
// state the game and the host can see.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        // An ad shown stays on screen until the host sets this back to false.
        public static bool isShowing { get; set; }

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady() => initialized;

        public static void Show() => isShowing = true;
    }
}

public enum GADBannerSize { BANNER, SMART_BANNER }

public class GoogleMobileAdBanner
{
    public int id;
    public TextAnchor anchor;
    public GADBannerSize size;
}

public class AndroidAdMobController
{
    public static AndroidAdMobController instance { get; } = new AndroidAdMobController();
    public static AndroidAdMobController Instance => instance;

    public event Action OnInterstitialLoaded;
    public event Action OnInterstitialOpened;

    // The banners on screen, for the host to read.
    public readonly List<GoogleMobileAdBanner> banners = new List<GoogleMobileAdBanner>();

    string interstitialUnitId;

    // There is no network to sign in to.
    public void Init(string bannerUnitId)
    {
    }

    public void SetInterstisialsUnitID(string id) => interstitialUnitId = id;

    // Loads at once, but only with an interstitial unit set.
    public void LoadInterstitialAd()
    {
        if (!string.IsNullOrEmpty(interstitialUnitId))
            OnInterstitialLoaded?.Invoke();
    }

    public void ShowInterstitialAd() => OnInterstitialOpened?.Invoke();

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        var banner = new GoogleMobileAdBanner { id = banners.Count == 0 ? 1 : banners[^1].id + 1, anchor = anchor, size = size };
        banners.Add(banner);
        return banner;
    }

    public void DestroyBanner(int id) => banners.RemoveAll(b => b.id == id);
}
