/*
 * Types text into the child Text one character every characterRate seconds, then reveals a button.
 * Pressing it makes GotIt ask GameController to run StartGame one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextScript : MonoBehaviour
{
    public Text textComponent;
    public GameObject button;
    public string text = string.Empty;
    public float characterRate = 0.3F;
    private int index = 0;

    void Start()
    {
        textComponent = GetComponentInChildren<Text>();
        // Font size scales with screen width: 30 at 1280 pixels, so 15 at 640.
        textComponent.fontSize = (int)(30 * Screen.width / 1280f);
        textComponent.text = string.Empty;       
        InvokeRepeating("UpdateText", 0, characterRate);
    }

    void UpdateText()
    {
        textComponent.text += text.Substring(index, 1);
        index++;

        if (index >= text.Length)
        {
            button.SetActive(true);
            CancelInvoke("UpdateText");
        }
    }

    public void GotIt()
    {
        FindObjectOfType<GameController>().Invoke("StartGame", 1f);
    }
}
