/*
 * Attaches cargo to this object when its trigger touches it. Start publishes the component as
 * Instance and caches the first object tagged PickLoad. A hit with that tag, or with an object
 * named Tank1 or Tank2, parents the load under this transform, freezes this body's rotation on all
 * three axes and makes the load's box collider solid.
 */
using UnityEngine;

public class PickLoad : MonoBehaviour
{
    public GameObject Load;
    public static PickLoad Instance;


    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        Load = GameObject.FindGameObjectWithTag("PickLoad");
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "PickLoad")
        {
            // Parents the Load cached in Start rather than col itself, so when several objects
            // carry the PickLoad tag, the one found first is the one carried.
            Load.transform.SetParent(transform);
            transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
            // Turning isTrigger off makes the carried load's collider take part in physics
            // collisions instead of only reporting overlaps.
            Load.GetComponent<BoxCollider>().isTrigger = false;
        }
        if (col.gameObject.name == "Tank1")
        {
            // Load is replaced here, so after a tank is picked up, Load refers to that tank rather
            // than the tagged object.
            Load = GameObject.Find("Tank1");
            Load.transform.SetParent(transform);
            transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
            Load.GetComponent<BoxCollider>().isTrigger = false;
        }
        if(col.gameObject.name == "Tank2")
        {
            Load = GameObject.Find("Tank2");
            Load.transform.SetParent(transform);
            transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
            Load.GetComponent<BoxCollider>().isTrigger = false;
        }


    }

}
