using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Each public method forwards a single call, so UI events can reach AdsManager.
/// </summary>
public class AdsScript : MonoBehaviour {
	
	public GameObject chartboostRewardVideoButton;
	
	// Display unity ad
	public void ShowUnityAd () {
		AdsManager.ShowUnityAd ();
	}

	// Display AdMob interstitial
	public void ShowInterstitial () {
		AdsManager.ShowAdmobInterstitial ();
	}

	// Display AdMob banner
	public void ShowBanner () {
		AdsManager.ShowAdmobBanner ();
	}

	// Destroy AdMob banner
	public void DestroyBanner () {
		AdsManager.DestroyAdmobBanner ();
	}

	public void ShowVungleAd () {
	}
	
	// Display ad according to priority list
	// e.g., if admob fails, then it will display ad from the next network
	public void ShowPriorityAd () {
		// Unlike the other methods, this names no network; AdsManager picks one by priority.
		AdsManager.ShowAd ();
	}
	
}
