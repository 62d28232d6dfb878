using UnityEngine;
using UnityEngine.UI;

public class HideAfterLoading : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hideAfterLoading()
    {

	}

	/// <summary>
	/// Ends the intro camera and description, then shows panels[1].
	/// </summary>
	public void skipbtn()
	{
	PlayerCarNew.instance.afterLoadingCam.SetActive(false);
	PlayerCarNew.instance.desPanel.SetActive(false);
		GameController.instance.panels[1].SetActive(true);
	}
}
