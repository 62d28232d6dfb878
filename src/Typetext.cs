using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Types the briefing for the current level one character per step. message needs an entry for
/// every level index.
/// </summary>
public class Typetext : MonoBehaviour
{
    //delay between characters
    public float letterPause;

    //the sounds the text should play
    public AudioClip typeSound1;
    public AudioClip typeSound2;
    //the text to type
    public string[] message;
    private Text textComp;
    public GameObject SkipButton;

    // Use this for initialization
    void Start()
    {
        textComp = GetComponent<Text>();
        textComp.text = message[MainMenu.levels_select];
        textComp.text = string.Empty; // empty string
        StartCoroutine(TypeText());

    }

    IEnumerator TypeText()
    {
        foreach (char letter in message[MainMenu.levels_select].ToCharArray()) //loop through message
        {
            textComp.text += letter; //add the text
            // Waits one frame before the pause, so each letter takes at least one frame even when
            // letterPause is 0.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
        SkipButton.SetActive(true);
    }
}
