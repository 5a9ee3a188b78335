using UnityEngine;

/// <summary>
/// Empty behaviour with no state or callbacks; attaching it adds nothing.
/// </summary>
public class joint : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
