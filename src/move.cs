using UnityEngine;

public class move : MonoBehaviour
{
    public GameObject Target;
    // Start is called before the first frame update
    void Start()
    {
       // Runs once at start: steps at most 3 units toward Target, never past it, and never follows
       // afterwards.
       transform.position = Vector3.MoveTowards(transform.position,Target.transform.position,3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
