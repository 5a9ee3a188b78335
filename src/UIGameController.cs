/*
 * Drives the in-level UI. Awake publishes the component through the static Instance so other
 * scripts can set GameOver or LevelComplete. Update polls both flags and starts the matching
 * coroutine once. After 2 seconds that coroutine shows the result panel, requests ads and hides
 * the minimap. A cleared level also adds coins and raises the unlocked level in PlayerPrefs.
 * Button handlers toggle the info and pause panels and load scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UIGameController : MonoBehaviour
{
	
	public bool GameOver ;
	public bool LevelComplete ;

	public Text TotalCashText;
	public Text EngineForceView;
	public Text HeliForwardSpeed;

	public GameObject Minimap;
	public GameObject ControlPnl;
	public GameObject PausePanel;
	public GameObject InfoPanel;
	public GameObject GameOverPanel;
	public GameObject LevelCompletePanel;
	public GameObject LoadingPanel;

	public static UIGameController Instance;

	/// <summary>
	/// Both outcomes share this flag, so whichever of GameOver or LevelComplete is seen first is
	/// the only one acted on in this scene.
	/// </summary>
	private bool once = true;

	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		Minimap.SetActive (false);
		// Time.timeScale carries across scene loads, and leaving through Home or Restart while
		// paused keeps it at 0.001.
		Time.timeScale = 1;
		GameOver = false;
		LevelComplete = false;
		ControlPnl.SetActive (false);
		ShowInfo ();
	}

	void Update ()
	{
		if (GameOver && once) 
		{
			StartCoroutine (GameFalied ());
			once = false;
		}

		if (LevelComplete && once) 
		{
			StartCoroutine (LevelClear ());
			once = false;
		}
	}

	void ShowInfoPanel (bool isShow)
	{
		// The engine readout and the info panel are always shown alternately.
		EngineForceView.gameObject.SetActive (!isShow);
		InfoPanel.SetActive (isShow);
	}

	IEnumerator GameFalied ()
	{
		yield return new WaitForSeconds (2.0f);
		GameOverPanel.SetActive (true);
		AdsManager.ShowUnityAd ();
		// The AdMob interstitial is requested only if no Unity ad is on screen after ShowUnityAd.
		if (!Advertisement.isShowing) {
			AdsManager.ShowAdmobInterstitial ();
		}

		if (PlayerPrefs.GetInt ("WaterEffect") == 1) {
			GameObject.FindGameObjectWithTag ("WaterEffect").SetActive (false);
		}

		Minimap.SetActive (false);
	}

	IEnumerator LevelClear ()
	{
		yield return new WaitForSeconds (2.0f);
		LevelCompletePanel.SetActive (true);
		AdsManager.ShowUnityAd ();
		if (!Advertisement.isShowing) {
			AdsManager.ShowAdmobInterstitial ();
		}

		Minimap.SetActive (false);
		//Add Cash
		int totalCash = PlayerPrefs.GetInt ("Coins", 0);
		// For example, 350 stored coins become 550.
		totalCash = totalCash + 200;
		PlayerPrefs.SetInt ("Coins", totalCash);
		TotalCashText.text = totalCash.ToString ();

		//Level Completed
		int LevelReached = PlayerPrefs.GetInt ("LevelLocation1", 1);
		int LevelCleared = PlayerPrefs.GetInt ("LevelIndex", 1);
		// Clearing level n unlocks level n + 1 (the first clear stores 2); replaying an earlier level
		// unlocks nothing.
		if (LevelCleared >= LevelReached) {
			PlayerPrefs.SetInt ("LevelLocation1", LevelCleared + 1);
		}
	}

	//Show info before starting Game
	public void ShowInfo ()
	{
		ShowInfoPanel (true);
	}

	public void HideInfo ()
	{
		ShowInfoPanel (false);
		Minimap.SetActive (true);
		ControlPnl.SetActive (true);
	}

	//Paused the game
	public void Paused ()
	{
		// At 0.001, gameplay runs at one thousandth speed instead of stopping completely.
		Time.timeScale = 0.001f;
		PausePanel.SetActive (true);
		AdsManager.ShowUnityAd ();
		if (!Advertisement.isShowing) {
			AdsManager.ShowAdmobInterstitial ();
		}
		Minimap.SetActive (false);
	}

	public void Resume ()
	{
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		Minimap.SetActive (true);
	}

	public void Home ()
	{
		Application.LoadLevelAsync (0);
		LoadingPanel.SetActive (true);
		Minimap.SetActive (false);
	}

	public void Next ()
	{
		// For example, LevelIndex 3 becomes 4 before the Environment scene reloads. LevelClear
		// then reads this value to decide unlocking.
		int LevelIndex = PlayerPrefs.GetInt ("LevelIndex", 1);
		PlayerPrefs.SetInt ("LevelIndex", LevelIndex + 1);
		Application.LoadLevelAsync ("Environment");
		LoadingPanel.SetActive (true);
		Minimap.SetActive (false);
	}

	public void RestartGame ()
	{
		LoadingPanel.SetActive (true);
		SceneManager.LoadSceneAsync ("Environment");
		Minimap.SetActive (false);
	}

}
