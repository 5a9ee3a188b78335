/*
 * Hides the heavy load button at start and shows it once a collider tagged Player enters this
 * object's trigger; nothing here hides it again.
 */
using UnityEngine;

public class TakeDownRope : MonoBehaviour {

    public GameObject HeavyLoadButton;


    void Start()
    {
       HeavyLoadButton.SetActive (false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" )
        {
            HeavyLoadButton.SetActive(true);
            
        }
    }

}
