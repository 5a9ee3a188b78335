using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Assertions.Comparers;

public class LookAtTargetController : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform Target;
    public bool smooth = true;
    public float damping = 6.0f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate aims after the target has moved this frame.
        if(Target != null)
        {

                if (smooth)
                {
                    // Look at and dampen the rotation
                    Quaternion rotation = Quaternion.LookRotation(Target.position - transform.position);
                    // The Slerp fraction is deltaTime times damping. At 60 fps with damping 6 that
                    // is 0.1, closing a tenth of the remaining angle each frame.
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                }
                else
                {
                    // Just lookat
                    transform.LookAt(Target);
                }
        }       
    }
}
