using UnityEngine;

public class LookAt : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject TargertDummy;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the object keeps facing the dummy; a null TargertDummy throws each
        // frame.
        transform.LookAt(TargertDummy.transform);
    }
}
