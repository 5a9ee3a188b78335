/*
 * Controls a rescue for the character tagged "Character2". A "Pick2" trigger locks the helicopter
 * and switches to the action camera, then walks the character to CharaterPosition. When it is
 * within 0.1 units, Rescue sends it climbing toward HeliUpPositio. Five seconds later SwitchtoMain
 * unlocks the helicopter, brings back the main camera and hides the character. A "Drop" trigger
 * places the character at the helicopter two seconds later and sends it toward MoveAwayPos. Update
 * moves the character each frame according to the three Move flags.
 */
using UnityEngine;
using System.Collections;

public class Ladder1 : MonoBehaviour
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
	/// This flag is only ever cleared, so a second pick on this instance walks the character but
	/// never triggers Rescue.
	/// </summary>
	private bool once = true;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	//Trigger Enter Event
	void OnTriggerEnter (Collider col)
	{
		// The lookups run on each trigger entry. Charater keeps any existing reference and only
		// falls back to the tag search when it is null.
		Player = GameObject.FindGameObjectWithTag ("Player");
		MainCam = GameObject.FindGameObjectWithTag ("MainCamera");

		if (Charater == null) {
			Charater = GameObject.FindGameObjectWithTag ("Character2");
		}
		
		
		if( col.gameObject.tag == "Pick2")
		{
			// The first child must carry a bl_MiniMapItem, or this line throws before the pickup
			// is hidden.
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
		yield return new WaitForSeconds (2.0f);
		// Skips the drop when no character was ever found or assigned.
		if (Charater != null) {
			Charater.SetActive (true);
			Charater.transform.position = HeliUpPositio.transform.position;
			Charater.transform.rotation = HeliUpPositio.transform.rotation;
			Charater.GetComponent<Animator> ().SetTrigger ("Drop");
			
			MoveAway = true;
		}
	}
	
	/// <summary>
	/// Holds the helicopter still during the pickup. SwitchtoMain later restores the looser X/Z
	/// rotation lock.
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
		// Closes the remaining gap of up to 0.1 units before the climb begins.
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
		// The climb moves at 0.7 units per second, so about 3.5 units are covered before the
		// camera returns.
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
			
			// Moving at 2 units per second, a character 1 unit away reaches this threshold in
			// roughly 0.45 seconds.
			if (DistanceOfCharacter <= 0.1 && once) {
				Rescue ();
				once = false;
			}
		}
		
		// This flag is never reset, so once the target is reached, MoveTowards keeps the character
		// there.
		if (MoveAway) {
			Charater.transform.position = Vector3.MoveTowards (Charater.transform.position, MoveAwayPos.transform.position, 2 * Time.deltaTime);
		}
	}
}
