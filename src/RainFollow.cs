using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RainFollow : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(GetPlayer());
        
    }
    IEnumerator GetPlayer()
    {
        // Waits for the player to spawn, then parents to it so the rain moves with the helicopter.
        yield return new WaitForSeconds(2f);
        GameObject play = GameObject.FindGameObjectWithTag("Player");
        transform.SetParent(play.transform);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
