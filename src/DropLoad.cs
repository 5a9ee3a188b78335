/*
 * Shows a drop button while the player is inside this trigger and hides it on exit. Dropping
 * detaches the load from its parent and adds a rigidbody and a solid box collider, so the load
 * falls under physics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DropLoad : MonoBehaviour
{
    public GameObject DropLoadButton;

    public GameObject Load;

    public GameObject T1;

    public GameObject T2;

    public GameObject LevelCollider;

    public GameObject Message;

    public GameObject Drop2;

    public bool last;

    // Use this for initialization
    private void Start()
    {
        DropLoadButton.SetActive(false);
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player") {
            DropLoadButton.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player") {
            DropLoadButton.SetActive(false);
        }
    }

    public void LoadDeop()
    {
        Load.AddComponent<Rigidbody>();
        Load.AddComponent<BoxCollider>().isTrigger = false;
        Load.transform.parent = null;
        DropLoadButton.SetActive(false);
    }

    /// <summary>
    /// Frees the tank that PickLoad currently holds, matched by the name Tank1 or Tank2. On the
    /// last drop point this enables the level collider; otherwise it shows a message and the next
    /// drop point.
    /// </summary>
    public void LoadDeopMulti()
    {
        if (PickLoad.Instance.Load.gameObject.name == "Tank1") {
            T1.AddComponent<Rigidbody>();
            T1.AddComponent<BoxCollider>().isTrigger = false;
            T1.transform.parent = null;
        }

        if (PickLoad.Instance.Load.gameObject.name == "Tank2") {
            T2.AddComponent<Rigidbody>();
            T2.AddComponent<BoxCollider>().isTrigger = false;
            T2.transform.parent = null;
        }

        if (last) {
            LevelCollider.SetActive(true);
        }

        if (!last) {
            Message.SetActive(true);
            Drop2.SetActive(true);
            StartCoroutine(HideMessage());
        }
    }

    /// <summary>
    /// After two seconds, hides the message and the button, then deactivates this drop point.
    /// </summary>
    private IEnumerator HideMessage()
    {
        yield return new WaitForSeconds(2f);
        Message.SetActive(false);
        DropLoadButton.SetActive(false);
        gameObject.SetActive(false);
    }
}
