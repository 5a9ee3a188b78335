using UnityEngine;

public class Explotion : MonoBehaviour
{
    public GameObject FireEffects;

    public GameObject WaterEffects;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // The flags are read every frame. They are set by destroyHeli and only ever turn the
        // effects on.
        if (PlayerPrefs.GetInt("FireEffect") == 1) {
            FireEffects.SetActive(true);
        }
        if (PlayerPrefs.GetInt("WaterEffect") == 1) {
            WaterEffects.SetActive(true);
        }
    }
}
