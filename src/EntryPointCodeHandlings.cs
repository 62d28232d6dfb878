/*
 * Collects keypad digits into Text_Entered and checks them against the code shown in
 * PlayerCarNew.instance.mytext. Update runs the check each frame once four digits have been typed.
 * On a match, openExitBarrier runs half a second later; it hides the code box, shows panel 0,
 * switches the exit barrier's animator and sets Control. On a mismatch, clearCode empties the
 * entry one second later. The first press replaces whatever the field held, and getCode copies the
 * expected code into a hint panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class EntryPointCodeHandlings : MonoBehaviour {

	public static EntryPointCodeHandlings instance;
	public Text Text_Entered;
	public GameObject codeHint;
	public Text hinttext;
	int digitCount;
	bool firstDigit=true;
	void Start () {
		Time.timeScale = 1;
		digitCount = 0;
		instance = this;
	}

	void Update () {

		if (digitCount == 4) {
			if (Text_Entered.text==PlayerCarNew.instance.mytext.text) {
				Debug.Log("match");
				Invoke("openExitBarrier", 0.5f);
			} else {
				Invoke("clearCode", 1.0f);
			}		
		} 
	}
	public void buttonClicked(string t)
	{
		if(firstDigit)
		{
			Text_Entered.text = string.Empty;
			firstDigit = false;
		}
		Text_Entered.text =Text_Entered.text+t;
		digitCount++;
	}
	// Update queues one call a frame; the first resets and cancels the rest, so that they do not
	// clear the digits typed after it.
	void clearCode (){
		Text_Entered.text = string.Empty;
		digitCount = 0;
		CancelInvoke("clearCode");

	}
	void openExitBarrier()
	{	if (!PlayerCarNew.instance.Control)
				{
			PlayerCarNew.instance.codeVerificationBox.SetActive (false);
			GameController.instance.panels [0].SetActive (true);
			GameObject.FindGameObjectWithTag ("barrierExit").GetComponent<Animator> ().runtimeAnimatorController = PlayerCarNew.instance.barrierUpDown [0];
			// While Control stays true, the openExitBarrier calls that Update keeps queuing at
			// four digits do nothing.
			PlayerCarNew.instance.Control = true;
				}
	}
	public void getCode()
	{
        AdsManager.Instance.ShowUnityApplovinAdmob();
        codeHint.SetActive (true);
		hinttext.text = PlayerCarNew.instance.mytext.text;
		Debug.Log (PlayerCarNew.instance.mytext.text);
	}
}
