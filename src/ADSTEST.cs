using UnityEngine;

/// <summary>
/// Public methods are meant as UI button targets; AdsManager does all ad handling.
/// </summary>
public class ADSTEST : MonoBehaviour {

	// Use this for initialization
	
	void Start () {
	
	}
	
	// Update is called once per frame
	
	void Update () {
		
	}
	
	public void banner() {
		AdsManager.ShowAdmobBanner();
	}
	
	public void intertial() {
		AdsManager.ShowAdmobInterstitial();
	}
	
	public void unityads() {
		AdsManager.ShowUnityAd();
	}
}
