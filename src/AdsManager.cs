/*
 * Wraps Unity Ads and AdMob behind static calls. Start runs once on the persistent object: it
 * copies the inspector IDs and banner settings into static fields, initializes the AdMob
 * controller and Unity Ads, and begins loading an interstitial. The static Show methods then read
 * only that static state, so they rely on Start having run first. admobAdLoaded tracks the AdMob
 * interstitial: the loaded event sets it, and the opened event clears it and requests the next
 * one, so one interstitial is kept preloaded. At most one banner is held in the static banner
 * field at a time.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {
    public enum BannerPosition
    {
        UpperLeft   = 0,
        UpperCenter = 1,
        UpperRight  = 2,
        MiddleLeft  = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft   = 6,
        LowerCenter = 7,
        LowerRight  = 8,
    }

    public enum BannerStyle
    {
        Normal ,
        Smart ,
    }

    /// <summary>
    /// The single live banner; null means none is shown, which lets ShowAdmobBanner create one and
    /// lets DestroyAdmobBanner skip the destroy call.
    /// </summary>
    private static GoogleMobileAdBanner banner;

    public string admobInterstitialID;
    public string admobBannerID;
    public string unityAdID;

    public BannerPosition bannerPosition = BannerPosition.LowerCenter;
    public BannerStyle bannerStyle;

    /// <summary>
    /// Static copies of the inspector settings, made in Start so the static banner methods can read
    /// them.
    /// </summary>
    private static BannerStyle admobBannerStyle;
    private static BannerPosition admobBannerPosition;
    private static bool admobAdLoaded;

	void Start () 
    {
        DontDestroyOnLoad(this.gameObject);

        // The handlers are attached before the LoadInterstitialAd call at the end of Start, so the
        // loaded event of that first request reaches OnInterstisialsLoaded after admobAdLoaded has
        // been reset.
        AndroidAdMobController.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
        AndroidAdMobController.instance.OnInterstitialOpened += OnInterstisialsOpen;
        banner = null;
        admobBannerStyle = bannerStyle;
        admobBannerPosition = bannerPosition;
        AndroidAdMobController.Instance.Init(admobBannerID);
        AndroidAdMobController.Instance.SetInterstisialsUnitID(admobInterstitialID);
        Advertisement.Initialize(unityAdID, false);
        admobAdLoaded = false;
        AndroidAdMobController.instance.LoadInterstitialAd();
    }

    public static void ShowUnityAd()
    {
        if (Advertisement.IsReady() && !Advertisement.isShowing)
            Advertisement.Show();
    }

    public static void ShowAdmobInterstitial()
    {
        if (admobAdLoaded)
            AndroidAdMobController.instance.ShowInterstitialAd();
    }

    public static void ShowAdmobBanner()
    {
        if (banner == null)
        {
            // Each BannerPosition maps to the TextAnchor of the same name, and LowerCenter is the
            // starting value, so an unmatched position still gets an anchor.
            TextAnchor anchor = TextAnchor.LowerCenter;

            if (admobBannerPosition == BannerPosition.LowerCenter)
                anchor =  TextAnchor.LowerCenter;
            else if (admobBannerPosition == BannerPosition.LowerLeft)
                anchor =  TextAnchor.LowerLeft;
            else if (admobBannerPosition == BannerPosition.LowerRight)
                anchor =  TextAnchor.LowerRight;
            else if (admobBannerPosition == BannerPosition.MiddleCenter)
                anchor =  TextAnchor.MiddleCenter;
            else if (admobBannerPosition == BannerPosition.MiddleLeft)
                anchor =  TextAnchor.MiddleLeft;
            else if (admobBannerPosition == BannerPosition.MiddleRight)
                anchor =  TextAnchor.MiddleRight;
            else if (admobBannerPosition == BannerPosition.UpperCenter)
                anchor =  TextAnchor.UpperCenter;
            else if (admobBannerPosition == BannerPosition.UpperLeft)
                anchor =  TextAnchor.UpperLeft;
            else if (admobBannerPosition == BannerPosition.UpperRight)
                anchor =  TextAnchor.UpperRight;

            // Normal requests the fixed BANNER size and Smart requests SMART_BANNER; if neither
            // matches, banner stays null.
            if (admobBannerStyle == BannerStyle.Normal)
                banner = AndroidAdMobController.instance.CreateAdBanner(anchor,GADBannerSize.BANNER);
            else if (admobBannerStyle == BannerStyle.Smart)
                banner = AndroidAdMobController.instance.CreateAdBanner(anchor,GADBannerSize.SMART_BANNER);
        }
    }

    public static void DestroyAdmobBanner()
    {
        if (banner != null)
            AndroidAdMobController.instance.DestroyBanner(banner.id);
        // Cleared even when no banner existed, so the next ShowAdmobBanner always builds a fresh
        // one.
        banner = null;
    }

    /// <summary>
    /// Unity Ads takes priority, and the AdMob interstitial is shown only when Unity Ads is not
    /// ready or is already showing.
    /// </summary>
    public static void ShowAd()
    {
        if (Advertisement.IsReady() && !Advertisement.isShowing)
            Advertisement.Show();
        else if (admobAdLoaded)
            AndroidAdMobController.instance.ShowInterstitialAd();
    }

    void OnInterstisialsLoaded()
    {
        admobAdLoaded = true;
    }

    /// <summary>
    /// Marks the interstitial as used and requests the next one, so ShowAdmobInterstitial and
    /// ShowAd do nothing on the AdMob side until that one loads.
    /// </summary>
    void OnInterstisialsOpen()
    {
        admobAdLoaded = false;
        AndroidAdMobController.instance.LoadInterstitialAd();
    }

}
