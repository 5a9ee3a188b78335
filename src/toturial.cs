/*
 * Shows tutorial info panels. The lifting and moving panels appear on request, and the moving
 * panel also appears briefly once the Player's engine force reaches 20 in joystick mode. A landing
 * panel appears when the player enters this trigger, after which this object hides itself.
 */
using UnityEngine;
using System.Collections;

public class toturial : MonoBehaviour {

    public GameObject LeftingInfoPanel;
    public GameObject MovingInfoPanel;
    public GameObject Player;
    public GameObject LandingInfoPanel;

    bool once;
	public bool joyStick;
    // Use this for initialization
    void Start () {
        StartCoroutine(GetPlayer());
    }

    IEnumerator GetPlayer ()
    {
        // Finds the Player two seconds after start and only then sets the once flag that Update
        // checks before it touches Player.
        yield return new WaitForSeconds (2.0f);
        Player = GameObject.FindGameObjectWithTag("Player");
        once = true;
    }

    public void LiftingShow (){
        LeftingInfoPanel.SetActive(true);
    }

    public void MovingShow(){
        MovingInfoPanel.SetActive(true);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            LandingInfoPanel.SetActive(true);
            StartCoroutine (HideLast ());
        }
    }
    IEnumerator HideLast ()
    {
        yield return new WaitForSeconds(3.0f);
        LandingInfoPanel.SetActive(false);
        // Deactivating this object stops its Update, its trigger handling and its coroutines.
        this.gameObject.SetActive(false);
    }

    void Update() {
        // Because once is checked first, Player is not read before GetPlayer has finished, and
        // after one display the flag stays false.
        if ( once   &&  Player.GetComponent<HelicopterController>().EngineForce >= 20f && joyStick ){
            
            MovingInfoPanel.SetActive(true);
            once = false;
            StartCoroutine (HideMoveInfoPanel ());
        }
    }	
    IEnumerator HideMoveInfoPanel ()
    {
		yield return new WaitForSeconds(2.0f);
        MovingInfoPanel.SetActive(false);
    }
}
