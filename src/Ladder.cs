/*
 * Runs a helicopter rescue of one character. Entering a "Pick" trigger hides the pickup and
 * switches to the action camera. It also locks the helicopter in place and walks the character to
 * CharaterPosition. Once the character is within 0.1 units, Rescue starts the climb, and five
 * seconds later SwitchtoMain restores the helicopter and main camera. Entering a "Drop" trigger
 * brings the character back at the helicopter and walks it toward MoveAwayPos. Update carries out
 * all movement each frame by reading the MoveUp, MoveTowards and MoveAway flags.
 */
using UnityEngine;
using System.Collections;

public class Ladder : MonoBehaviour
{

	public GameObject HeliActionCam;
	public GameObject MainCam;
	public GameObject Player;
	public GameObject Charater;
	public Transform CharaterPosition;
	public GameObject HeliUpPositio;
	public GameObject MoveAwayPos;

	private bool MoveUp = false;
	private bool MoveAway = false;
	private bool MoveTowards = false;
	private bool  IsCheckPoint = false ;

	private float DistanceOfCharacter;

	/// <summary>
	/// Nothing in this class sets it back to true, so Rescue can run at most once per instance.
	/// </summary>
	private bool once = true;
	// Use this for initialization
	void Start () 
	{

	}

	//Trigger Enter Event
	void OnTriggerEnter (Collider col)
	{
		// Player and MainCam are looked up again on every trigger entry, replacing any Inspector
		// values. Charater is only looked up when unassigned.
		Player = GameObject.FindGameObjectWithTag ("Player");
		MainCam = GameObject.FindGameObjectWithTag ("MainCamera");

		if (Charater == null) {
			Charater = GameObject.FindGameObjectWithTag ("Character");
		}


		if( col.gameObject.tag == "Pick")
		{
			// Deactivating the pickup stops its collider from firing this trigger again.
			col.gameObject.transform.GetChild (0).GetComponent<bl_MiniMapItem>().DestroyItem(true);
			col.gameObject.SetActive (false);

			MoveTowards = true;
			Charater.GetComponent<Animator> ().SetTrigger ("Walk");
			Pick ();
		}

		if (col.gameObject.tag == "Drop") {
			StartCoroutine (DropCharater ());
		}
	}

	IEnumerator DropCharater()
	{
		yield return new WaitForSeconds (1.0f);
		Charater.SetActive (true);
		Charater.transform.position = HeliUpPositio.transform.position;
		Charater.transform.rotation = HeliUpPositio.transform.rotation;
		Charater.GetComponent<Animator> ().SetTrigger ("Drop");

		MoveAway = true;
	}

	/// <summary>
	/// Freezes the helicopter's rotation and every position axis while the pickup plays.
	/// SwitchtoMain later relaxes this to X and Z rotation only.
	/// </summary>
	void Pick()
	{
		//Switch to ActionCam
		Player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ |RigidbodyConstraints.FreezePosition;
		HeliActionCam.SetActive (true);
		MainCam.SetActive (false);

		//Stop the player movement
		Player.GetComponent<HelicopterController> ().LadderDown ();
	}

	public void Rescue ()
	{
		// Snapping removes the gap of up to 0.1 units left when Update's distance check passes.
		Charater.transform.position = CharaterPosition.position;
		Charater.transform.rotation = CharaterPosition.rotation;

		MoveTowards = false;
		MoveUp = true;

		Charater.GetComponent<Animator> ().SetTrigger ("Climb");

		//Rescued
		StartCoroutine (SwitchtoMain ());
	}

	IEnumerator SwitchtoMain()
	{
		// At 0.7 units per second, the climb covers at most 3.5 units during this wait.
		yield return new WaitForSeconds (5.0f);

		Player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationZ;
		Player.GetComponent<HelicopterController> ().LadderUp ();

		//Switch to main Cam
		HeliActionCam.SetActive (false);
		MainCam.SetActive (true);

		Charater.SetActive (false);
		MoveUp = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (MoveUp) {
			Charater.transform.position = Vector3.MoveTowards (Charater.transform.position, HeliUpPositio.transform.position, 0.7f * Time.deltaTime);
		}

		if (MoveTowards) {
			Charater.transform.position = Vector3.MoveTowards (Charater.transform.position, CharaterPosition.position, 2 * Time.deltaTime);
			Charater.transform.LookAt (CharaterPosition.position);

			DistanceOfCharacter = Vector3.Distance (Charater.transform.position, CharaterPosition.position);

			// At 2 units per second, a character starting 4 units away arrives after about 2
			// seconds.
			if (DistanceOfCharacter <= 0.1 && once) {
				Rescue ();
				once = false;
			}
		}

		// MoveAway is never cleared, so the character stays parked at MoveAwayPos once it arrives.
		if (MoveAway) {
			Charater.transform.position = Vector3.MoveTowards (Charater.transform.position, MoveAwayPos.transform.position, 2 * Time.deltaTime);
		}
	}
}
