/*
 * Keeps the first instance alive across scene loads and destroys the game object of any later
 * duplicate.
 */
using UnityEngine;

public class AdLoader : MonoBehaviour
{
    private static AdLoader instanceRef;

    // Use this for initialization
    private void Awake()
    {
        if (instanceRef == null) {
            instanceRef = this;
            DontDestroyOnLoad(this);
        }
        else {
            DestroyImmediate(gameObject);
        }
    }
}
