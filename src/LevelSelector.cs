/*
 * Builds the level selection screen. Start locks every level button past the reached level, two
 * handlers page through three level groups with the left and right arrows, and LoadLevel saves the
 * chosen level and loads the Environment scene asynchronously behind a loading panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelector : MonoBehaviour {


	public GameObject LoadingPanel;
	public Button[] levelButtons;
	int levelReached ;
	int GroupeIndex;
    public GameObject[] LevelGruops;
	public GameObject Left;
	public GameObject Right;
	void Start(){
		levelReached = PlayerPrefs.GetInt ("LevelLocation1",1);
		Debug.Log (levelReached);
		for (int i = 0; i <levelButtons.Length; i++) {
			
			// Button i is for level i + 1, so with levelReached 3, buttons 0 to 2 stay usable and
			// the rest are disabled with their labels hidden.
			if( i + 1> levelReached){
				
				levelButtons[i].interactable =false;
				levelButtons[i].GetComponentInChildren<Text>().gameObject.SetActive(false);
			}
			
		}


	}

	public void ActiveGroupInc(){
		
		// The group index starts at 0; hiding the arrows at 0 and at 2 is what keeps it within the
		// three groups.
		GroupeIndex++;
		if (GroupeIndex == 2) {
			Right.SetActive(false);
		}
		Left.SetActive(true);
		for (int i = 0; i <=2; i++) {
			if (i == GroupeIndex) {
				LevelGruops[GroupeIndex].SetActive(true);
			} else {
				LevelGruops [i].SetActive(false);
			}
		}
	}
	public void ActiveGroupDec(){
		GroupeIndex--;
		if (GroupeIndex == 0) {
			Left.SetActive(false);
		}
		Right.SetActive(true);

		for (int i = 0; i <=2; i++) {
			if (i == GroupeIndex) {
				LevelGruops[GroupeIndex].SetActive(true);
			} else {
				LevelGruops [i].SetActive(false);
			}
		}
	}




	public void LoadLevel(int ScenIndex){

		LoadingPanel.SetActive (true);
		// The level number is passed on through PlayerPrefs under LevelIndex, which LoadLevel
		// reads once Environment has loaded.
		PlayerPrefs.SetInt ("LevelIndex",ScenIndex);
		StartCoroutine (AsynchronousLoad("Environment"));
	
	}





	IEnumerator AsynchronousLoad (string SceneName)
	{
		// Waits one frame so the loading panel is shown before the load begins.
		yield return null;



		//Begin to load the Scene you specify
		AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName);
		while (!operation.isDone)
		{
			float progress = operation.progress;
			Debug.Log("Loading progress: " + (progress * 100) + "%");

			yield return null;
		}
	}








}
