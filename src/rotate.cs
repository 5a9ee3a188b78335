using UnityEngine;
public class rotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Two degrees per frame about local z, so the spin speed depends on frame rate.
        transform.Rotate(0,0,-2);
    }
}
