using System;
using UnityEngine;

/// <summary>
/// This script will take an important role.
/// This will detect, when the player is overlaping with it and comunic with CheckpointManager
/// that this is the new Checkpoint
/// </summary>
public class Checkpoint : MonoBehaviour
{
    public Action CheckpointActivated;
    public bool IsLast;
    public bool Bot;

    void Start()
    {
 
    }

    void Update()
    {
    
    }

    /// <summary>
    /// The parameterless form runs for any collider entering the trigger.
    /// </summary>
    private void OnTriggerEnter()
    {
        Debug.Log("Activate");
        // This fires only when a listener is attached, and never on the last checkpoint.
        if (CheckpointActivated != null && IsLast == false)
        {
            if(Bot)
            {
                GetComponentInChildren<bl_MiniMapItem>().HideItem();
            }
            CheckpointActivated();
        }
    }
}
