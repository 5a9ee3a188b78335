/*
 * Counts down a limit of waite seconds once MakeStartEnabled is called, showing minutes and
 * seconds, and sets GameOver on UIGameController a single time once the rounded time falls below
 * 1.
 */
using UnityEngine.UI;
using UnityEngine;



public class TimeTrial : MonoBehaviour {


	public float waite ;
	public Text TimeText;
	public bool TimeStart;
	bool Once = true;

	// Use this for initialization
	void Start () {
		TimeText.text = 0.ToString ();
	}
	public void MakeStartEnabled ()
		{
			TimeStart = true; 
		}
	
	// Update is called once per frame
	void Update () {
	
		if (TimeStart ) {
			if(Mathf.RoundToInt(waite) > 0)
			{
		
			waite = waite - Time.deltaTime;
			float  minutes = waite / 60;
			float seconds = waite % 60;
			// Example: waite 125.4 shows "2:5", with minutes floored to 2 and 5.4 seconds rounded
			// to 5; seconds are not zero-padded.
			TimeText.text = Mathf.Floor (minutes) +":" +  Mathf.RoundToInt (seconds);
				
			}
		}
		// This check runs even before the timer starts, so a waite that rounds to 0 triggers game
		// over on the first frame.
		if (Mathf.RoundToInt(waite) < 1 && Once ){

			UIGameController.Instance.GameOver = true;
			Once =false;
		}
	}
}
