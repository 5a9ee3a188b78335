/*
 * Marks the helicopter as landed on HelicopterController's shared instance when an object tagged
 * Player enters this trigger.
 */
using UnityEngine;

public class LevelCollider : MonoBehaviour
{
    
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("out");
        if(other.gameObject.tag == "Player")
            HelicopterController.Instance.IsHeliLanded = true;
        
    }

    
}
