/*
 * Switches the main menu between its panels, resets the time scale on entry, and handles the quit,
 * mute and store-rating buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuManager : MonoBehaviour {

	public GameObject MainManuPanel;
	public GameObject HeliSelectionPanel;
	public GameObject LevelSelectionPanel;
	public GameObject LoadingPanel;
	void Start () {
		// Sets normal time speed, because Time.timeScale persists across scenes and a value of 0
		// from an earlier scene would leave the game paused.
		Time.timeScale = 1;
		MainManuPanel.SetActive (true);
	
	}


	public void HeliSelection(){
		HeliSelectionPanel.SetActive (true);
		MainManuPanel.SetActive (false);
	}

	public void LevelSelection(){
		LevelSelectionPanel.SetActive (true);
		MainManuPanel.SetActive (false);
		HeliSelectionPanel.SetActive(false);
	}

	public void Loading(){
		LevelSelectionPanel.SetActive (false);
		LoadingPanel.SetActive(true);
	}


	public void Exit(){
		Application.Quit ();
	}

	public void Mute(){

		// Toggles the global listener volume between 0 and 1; any volume other than 0 counts as
		// unmuted and is set to 0.
		if (AudioListener.volume == 0) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume =0;
		}
	}
	public void RateUs(){
		// Opens the store page URI built from this app's identifier.
		Application.OpenURL ("market://details?id=" + Application.identifier);
	}

	void Update() {
		
	}

}
