/*
 * Sends this object's NavMeshAgent toward the goal's position once at start; later moves of the
 * goal are not followed.
 */
using UnityEngine;

public class navetest : MonoBehaviour {
	public Transform goal;
	// Use this for initialization
	void Start () {
		UnityEngine.AI.NavMeshAgent agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		agent.destination = goal.position;
	}
}
