using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AutoType : MonoBehaviour {

    private string message;
    public float letterPause = 0.2f;
    public AudioClip sound;

    // Use this for initialization
    void Start () {

        // Takes the panel's authored text, then empties it so letters reappear one per
        // letterPause.
        message = GameObject.Find("TextPanelMain").GetComponent<Text>().text;
        GameObject.Find("TextPanelMain").GetComponent<Text>().text = string.Empty;

        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            GameObject.Find("TextPanelMain").GetComponent<Text>().text += letter;
            if (sound)
            {
                // With a sound set, plays it and waits one extra frame before the letter pause.
                AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position);
                yield return 0;
            }
            yield return new WaitForSeconds(letterPause);
        }
    }

}
