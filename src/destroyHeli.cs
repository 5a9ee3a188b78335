/*
 * Clears both effect flags at start. It marks the helicopter destroyed on hitting water, or on
 * hitting terrain with forward force above 0.1, and stores the matching effect flag.
 */
using UnityEngine;

public class destroyHeli : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        // Explotion reads these flags every frame to turn on the matching effect.
        PlayerPrefs.SetInt("WaterEffect", 0);
        PlayerPrefs.SetInt("FireEffect", 0);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Terrain" && HelicopterController.Instance.ForwardForce > 0.1f) {
            HelicopterController.Instance.IsHeliDestroyed = true;
            PlayerPrefs.SetInt("FireEffect", 1);
            Debug.Log("watereffect = " + PlayerPrefs.GetInt("WaterEffect"));
        }

        if (other.gameObject.tag == "Water") {
            HelicopterController.Instance.IsHeliDestroyed = true;
            PlayerPrefs.SetInt("WaterEffect", 1);
            Debug.Log("watereffect = " + PlayerPrefs.GetInt("WaterEffect"));
        }
    }
}
