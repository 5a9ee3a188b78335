/*
 * Drives the helicopter selection screen: the shown helicopter index and the highest unlocked
 * index live in PlayerPrefs, only the helicopter at the current index is visible, and the accept,
 * lock and unlock buttons follow whether that index is unlocked. Start restores the saved index
 * and coin count, the increment and decrement handlers step the index, and UnLockHeli spends
 * coins; each of these then runs the same visibility pass. Update enables the arrow buttons from
 * the current index every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeliSelection : MonoBehaviour {

	 /// <summary>
	 /// Index of the helicopter on display, saved under the key AtiveHeliIndex so the choice
	 /// survives restarts.
	 /// </summary>
	 int HeliIndex;
	public Text CashText;
	/// <summary>
	/// Highest helicopter index the player has bought; every index at or below it counts as
	/// unlocked.
	/// </summary>
	int UnLockHeliIndex;
	public GameObject[] HeliCopters;
	public GameObject Incrementor ;
	public GameObject Decrementor;
	public GameObject AcceptButton;
	public GameObject LockButton;
	/// <summary>
	/// UnlockButtons[k] belongs to helicopter k + 1, because helicopter 0 has no unlock button; the
	/// loops reach it with i - 1.
	/// </summary>
	public GameObject[] UnlockButtons;



	void Start () {
		HeliIndex = PlayerPrefs.GetInt ("AtiveHeliIndex",0);
		// Writing the index back creates the key with its default of 0 on first launch.
		PlayerPrefs.SetInt ("AtiveHeliIndex" ,HeliIndex);
		UnLockHeliIndex = PlayerPrefs.GetInt ("UnLockHeliIndex");
		int CashCount = PlayerPrefs.GetInt("Coins",0);
		CashText.text = CashCount.ToString();
		// The loop covers indices 0 to 4, so HeliCopters needs at least five entries and
		// UnlockButtons at least four.
		for (int i = 0; i <= 4; i++) {
			if (i == HeliIndex) {
				HeliCopters [i].gameObject.SetActive (true);
				// Example: with UnLockHeliIndex 2, helicopters 0 to 2 show the accept button,
				// while helicopter 3 shows the lock button and its own unlock button,
				// UnlockButtons[2].
				if (i <= PlayerPrefs.GetInt ("UnLockHeliIndex" ,0)) {
					AcceptButton.SetActive (true);
					LockButton.SetActive (false);
					if (i != 0) {
						UnlockButtons [i - 1].SetActive (false);
					}
				} else {
					LockButton.SetActive (true);
					if (i != 0) {
						UnlockButtons [i - 1].SetActive (true);
					}
				}
			} else {
				HeliCopters [i].gameObject.SetActive (false);
				if (i != 0 && HeliIndex <= UnlockButtons.Length) {
					UnlockButtons [i - 1].SetActive (false);
				
				
				}
			
			}
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Hides the forward arrow on the last helicopter and the back arrow on the first, so these
		// buttons are what hold the index inside the array.
		if (HeliIndex == HeliCopters.Length-1) {
			Incrementor.SetActive (false);
		} else {
			Incrementor.SetActive (true);
		}
		if (HeliIndex == 0) {
			Decrementor.SetActive (false);
		} else {
			Decrementor.SetActive (true);
		}
	
	
	}



	public void ActiveHelicopterInc(){

		if (HeliIndex != HeliCopters.Length) {
			HeliIndex++;
		}


		PlayerPrefs.SetInt ("AtiveHeliIndex" ,HeliIndex);
		for (int i = 0; i <= 4; i++) {
			if (i == HeliIndex) {
				HeliCopters [i].gameObject.SetActive (true);
				if (i <= PlayerPrefs.GetInt ("UnLockHeliIndex" ,0)) {
					AcceptButton.SetActive (true);
					LockButton.SetActive (false);
					if (i != 0) {
						UnlockButtons [i - 1].SetActive (false);
					}
				} else {
					LockButton.SetActive (true);
					if (i != 0) {
						UnlockButtons [i - 1].SetActive (true);
					}
				}
			} else {
				HeliCopters [i].gameObject.SetActive (false);
				if (i != 0 && HeliIndex <= UnlockButtons.Length) {
					UnlockButtons [i - 1].SetActive (false);
				
				
				}
			
			}
		}
	}
	public void ActiveHelicopterDec(){
		if (HeliIndex != 0) {
			HeliIndex--;
		}

		PlayerPrefs.SetInt ("AtiveHeliIndex" ,HeliIndex);
		for (int i = 0; i <= 4; i++) {
			if (i == HeliIndex) {
				HeliCopters [i].gameObject.SetActive (true);
				if (i <= PlayerPrefs.GetInt ("UnLockHeliIndex" ,0)) {
					AcceptButton.SetActive (true);
					LockButton.SetActive (false);
					if (i != 0) {
						UnlockButtons [i - 1].SetActive (false);
					}
				} else {
					LockButton.SetActive (true);
					if (i != 0) {
						UnlockButtons [i - 1].SetActive (true);
					}
				}
			} else {
				HeliCopters [i].gameObject.SetActive (false);
				if (i != 0 && HeliIndex < UnlockButtons.Length) {
					UnlockButtons [i - 1].SetActive (false);
				
				
				}
			}
		}
	}


	/// <summary>
	/// A price tier applies only when UnlockIndex matches it and the saved balance covers the
	/// price: 1 costs 500, 2 costs 1000, 3 costs 2000 and 4 costs 5000. A purchase sets
	/// UnLockHeliIndex to UnlockIndex and saves the reduced balance. With too few coins, nothing is
	/// saved.
	/// </summary>
	public void UnLockHeli(int UnlockIndex){
		int coins = PlayerPrefs.GetInt("Coins");
		if(UnlockIndex == 1 && coins >= 500){
			PlayerPrefs.SetInt ("UnLockHeliIndex",UnlockIndex);
			coins -= 500;
			PlayerPrefs.SetInt ("Coins",coins);
			CashText.text = coins.ToString();
		
		}
		if(UnlockIndex == 2 && coins >= 1000){
			PlayerPrefs.SetInt ("UnLockHeliIndex",UnlockIndex);
			coins -= 1000;
			PlayerPrefs.SetInt ("Coins",coins);
			CashText.text = coins.ToString();
		}
		if(UnlockIndex == 3 && coins >= 2000){
			PlayerPrefs.SetInt ("UnLockHeliIndex",UnlockIndex);
			coins -= 2000;
			PlayerPrefs.SetInt ("Coins",coins);
			CashText.text = coins.ToString();
		}
		if(UnlockIndex == 4 && coins >= 5000){
			PlayerPrefs.SetInt ("UnLockHeliIndex",UnlockIndex);
			coins -= 5000;
			PlayerPrefs.SetInt ("Coins",coins);
			CashText.text = coins.ToString();
		}
		// Re-runs the visibility pass, so buying the helicopter on display swaps its lock for the
		// accept button at once.
		for (int i = 0; i <= 4; i++) {
			if (i == HeliIndex) {
				HeliCopters [i].gameObject.SetActive (true);
				if (i <= PlayerPrefs.GetInt ("UnLockHeliIndex" ,0)) {
					AcceptButton.SetActive (true);
					LockButton.SetActive (false);
					if (i != 0) {
						UnlockButtons [i - 1].SetActive (false);
					}
				} else {
					LockButton.SetActive (true);
					if (i != 0) {
						UnlockButtons [i - 1].SetActive (true);
					}
				}
			} else {
				HeliCopters [i].gameObject.SetActive (false);
				if (i != 0 && HeliIndex <= UnlockButtons.Length) {
					UnlockButtons [i - 1].SetActive (false);
				
				
				}
			}
		}
	
	
	
	}

}
