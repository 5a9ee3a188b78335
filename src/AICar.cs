/*
 * Drives a car toward three waypoints in order once a two-second delay has passed, turning it to
 * face each waypoint as it goes. A level collider stays hidden until the car enters a trigger
 * tagged EndCar. The game is flagged over whenever the player is 250 units or more away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AICar : MonoBehaviour
{
    public GameObject Taget1;

    public GameObject Taget2;

    public GameObject Taget3;

    public GameObject Player;

    public GameObject LevelCollider;

    private float DistanceT1;

    private float DistanceT2;

    private float PlayerDistance;

    public float speed;

    private bool IsStart;

    /// <summary>
    /// Cleared once the car is within 0.9 of Taget1. This freezes DistanceT1, so the car never
    /// switches back to the first waypoint.
    /// </summary>
    private bool once = true;

    private bool once1 = true;

    // Use this for initialization
    private void Start()
    {
        LevelCollider.SetActive(false);
        StartCoroutine(StartNow());
    }

    private IEnumerator StartNow()
    {
        yield return new WaitForSeconds(2f);
        IsStart = true;
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "EndCar") {
            LevelCollider.SetActive(true);
            Debug.Log(col.gameObject.name);
        }
    }

    private void FixedUpdate()
    {
        if (Player != null) {
            PlayerDistance = Vector3.Distance(transform.position, Player.transform.position);
        }

        // Until Player is assigned, PlayerDistance keeps its last value, which starts at 0.
        if (PlayerDistance >= 250f) {
            UIGameController.Instance.GameOver = true;
        }

        if (once) {
            DistanceT1 = Vector3.Distance(transform.position, Taget1.transform.position);
        }

        if (once1) {
            DistanceT2 = Vector3.Distance(transform.position, Taget2.transform.position);
        }

        if (IsStart) {
            if (DistanceT1 > 0.9f) {
                // speed is the distance moved per physics step, with no scaling by frame time.
                transform.position = Vector3.MoveTowards(transform.position, Taget1.transform.position, speed);
                transform.LookAt(Taget1.transform);
            }
            else if (DistanceT2 > 0.9f) {
                once = false;
                transform.position = Vector3.MoveTowards(transform.position, Taget2.transform.position, speed);
                transform.LookAt(Taget2.transform);
            }
            else {
                once1 = false;
                transform.position = Vector3.MoveTowards(transform.position, Taget3.transform.position, speed);
                transform.LookAt(Taget3.transform);
            }
        }
    }
}
