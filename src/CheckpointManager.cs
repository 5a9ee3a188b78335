using UnityEngine;

/// <summary>
/// Holds the level's checkpoints in order and shows only the current one. Reaching it hides it and
/// shows the next.
/// </summary>
public class CheckpointManager : MonoBehaviour
{
    public Checkpoint[] Checkpoints;
    int CurrentIndex;

    void Start()
    {
        for (int i = 0; i < Checkpoints.Length; i++)
        {
            Checkpoints[i].CheckpointActivated = NextCheckpoint;
            Checkpoints[i].gameObject.SetActive(i == 0);
        }
    }

    void NextCheckpoint()
    {
        Checkpoints[CurrentIndex].gameObject.SetActive(false);
        CurrentIndex++;
        if (CurrentIndex < Checkpoints.Length)
        {
            Checkpoints[CurrentIndex].gameObject.SetActive(true);
        }
    }
}
