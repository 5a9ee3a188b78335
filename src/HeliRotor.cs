using UnityEngine;

public class HeliRotor : MonoBehaviour
{
    // Start is called before the first frame update
    public float smooth;
    public float speedangle;
    Quaternion targetRotation;
    void Start()
    {
        targetRotation = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        // The target advances speedangle degrees about local up per frame, not per second, and
        // Lerp eases toward it.
        targetRotation *= Quaternion.AngleAxis(speedangle, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 10  * smooth * Time.deltaTime);
    }
}
