/*
 * Gives a Text component a typewriter effect: Start moves the label's starting string into message
 * and clears the label, then a coroutine appends one character at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimatedText : MonoBehaviour
{
    public string message;
    public Text textComp;

    public float letterPaused = 0.01f;

    void Start()
    {
        textComp = GetComponent<Text>();
        message = textComp.text;
        textComp.text = string.Empty;
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
            // Each letter waits one frame and then letterPaused seconds, so every character takes
            // at least a frame even when letterPaused is zero.
            yield return 0;
            yield return new WaitForSeconds(letterPaused);
        }
    }
}
