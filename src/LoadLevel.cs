/*
 * In any scene except build index 0, Awake reads the level number saved under LevelIndex,
 * defaulting to 1, and loads that scene by build index in additive mode, so it joins the current
 * scene instead of replacing it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {
	public string levelName;

	// Use this for initialization
	void Awake () {
		if (Application.loadedLevel != 0) {

			StartCoroutine ( LoadYourAsyncScene (PlayerPrefs.GetInt ("LevelIndex" ,1)));
		}
	}
	



	IEnumerator LoadYourAsyncScene(int index)
	{

		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync (index  , LoadSceneMode.Additive);
		
		// Wait until the asynchronous scene fully loads

		while (!asyncLoad.isDone) {

			
			yield return null;
		}
	}
}
