/*
 * Caches this object's Rigidbody in Start and keeps a joystick reference and a speed, but Update
 * does nothing with them.
 */
using UnityEngine;
public class PlayerMovement : MonoBehaviour
{
    public VirtualJoystick joystick;
    private Rigidbody rigid;
    public float speed = 150f;

    // Use this for initialization

    void Start()
    {
        rigid = GetComponent<Rigidbody>();
    }

    void Update()
    {

    }
}
