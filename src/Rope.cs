/*
 * Builds a chain from the children. This object gets a kinematic Rigidbody as a fixed anchor. Each
 * child's CharacterJoint connects to the previous child's Rigidbody, and the first child connects
 * to the anchor, so every child needs both components.
 */
using UnityEngine;

public class Rope : MonoBehaviour
{
    internal Rigidbody Rbody;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.AddComponent<Rigidbody>();
        Rbody = gameObject.GetComponent<Rigidbody>();
        Rbody.isKinematic = true;
        var rbodiesCount = transform.childCount;

        for (int i = 0; i < rbodiesCount; i++)
        {
            Transform t = transform.GetChild(i);
            CharacterJoint cjoint = t.gameObject.GetComponent<CharacterJoint>();
            cjoint.connectedBody = (i == 0) ? Rbody : transform.GetChild(i - 1).GetComponent<Rigidbody>();
        }
    }
}
