/*
 * Runs the main menu. Buttons send an int that is cast to Buttons and dispatched in btnfunctions.
 * Choosing a level stores its index in static levels_select and shows the loading panel, and the
 * GamePlay scene loads 2.5 seconds later, where GameController reads the index. Each frame, Update
 * syncs audio pause and the sound icons with the "sound" preference, answers
 * GameController.fornext, and unlocks level buttons up to "LevelsUnlock". panels is used by
 * position: 0 main, 1 levels, 2 quit prompt, 3 loading.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Buttons send the enum's position as an int, for example 1 for PLAY and 9 for SOUNDON.
	/// Reordering or inserting values changes which int each button must pass.
	/// </summary>
	public enum Buttons { NONE, PLAY, BACKLEVELS, LIKEUS, SHAREUS, RATEUS, QUIT, YES, NO, SOUNDON, SOUNDOFF, MUSICON, MUSICOFF,Slideback, SlideForward};
	public Buttons btnType;
	public GameObject[] panels,sound,music;
	public RuntimeAnimatorController[] slidingAnimations;
	public static MainMenu instance;
	/// <summary>
	/// Static so the GamePlay scene can read it after the load. Start resets it to 0 each time the
	/// menu opens.
	/// </summary>
	public static int levels_select;

	public UnityEngine.UI.Button[] levelsAll;
	public GameObject levelsAllForUnlock;
	public GameObject loadinganim;
	public void AllFunctions(int param)
	{
		btnType = (MainMenu.Buttons)param;
		btnfunctions();
		}
	public void btnfunctions()
	{
		switch (btnType) 
		{

		case Buttons.PLAY:
			
                AdsManager.Instance.showAdmobUNity();
            
			closeAllPanels();
			panels[1].SetActive(true);
                break;

		case Buttons.RATEUS:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.quadato.missile.war.launcher_mission.rival.drone.attack");
                break;
		case Buttons.LIKEUS:
			Application.OpenURL("");
                break;
            case Buttons.QUIT:
            AdsManager.Instance.showHeyzapUnity();
            closeAllPanels();
            panels[2].SetActive(true);
                break;
            
            case Buttons.SHAREUS:
			
                break;

            case Buttons.YES:
             
                    Application.Quit();

                break;

            case Buttons.NO:
            closeAllPanels();
            AdsManager.Instance.ShowInterstitail();
            panels[0].SetActive(true);
                break;

		

		// Sound is stored as 2 for on and 1 for off. Update treats 0, the value when the key is
		// unset, the same as 2, and pauses audio only when the value is 1.
		case Buttons.SOUNDON:
			PlayerPrefs.SetInt ("sound", 2);
                break;

            case Buttons.SOUNDOFF:
			PlayerPrefs.SetInt ("sound", 1);
                break;

            case Buttons.MUSICON:
            
			// Music uses 1 for on and 2 for off, the reverse of sound, and Update does not read
			// it.
			PlayerPrefs.SetInt ("music", 1);
                break;

            case Buttons.MUSICOFF:
			PlayerPrefs.SetInt ("music", 2);
                break;

            case Buttons.BACKLEVELS:
			closeAllPanels();
			panels[0].SetActive(true);
                break;
		case Buttons.Slideback:
			GameObject.Find ("slidePanel").GetComponent<Animator> ().runtimeAnimatorController = slidingAnimations [0];
                break;
		case Buttons.SlideForward:
			GameObject.Find ("slidePanel").GetComponent<Animator> ().runtimeAnimatorController = slidingAnimations [1];
                break;
                   
		}
	}
	// Use this for initialization
	void Start () 
	{


		AdsManager.Instance.showBanner ();
		// Kept off until levels_selection turns it on along with the loading panel.
		loadinganim.GetComponent<Animator>().enabled = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		levels_select = 0;

	}



	void Awake ()
	{
		
		instance = this;

	}
	void Update () 
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioListener.pause = false;
			sound [0].SetActive (true);
			sound [1].SetActive (false);
		} else if (PlayerPrefs.GetInt ("sound") == 1) {

			AudioListener.pause = true;
			sound [0].SetActive (false);
			sound [1].SetActive (true);
		} else if (PlayerPrefs.GetInt ("sound") == 2) {
			AudioListener.pause = false;
			sound [0].SetActive (true);
			sound [1].SetActive (false);
		}

		// The flag is cleared after opening the level panel, so the jump happens once per Next
		// press.
		if (GameController.fornext) {
				closeAllPanels ();
				panels [1].SetActive (true);
				GameController.fornext = false;
			}

		// The bound is inclusive. With LevelsUnlock at 2, children 0, 1 and 2 become interactable,
		// and with the key unset only the first is. The container needs at least LevelsUnlock + 1
		// children.
		for(int i = 0; i <= PlayerPrefs.GetInt ("LevelsUnlock"); i++)
		{
			levelsAllForUnlock.transform.GetChild(i).GetComponent<UnityEngine.UI.Button>().interactable = true;
		}


	}

	public void closeAllPanels()
	{
		
		foreach (GameObject panel in panels)
		{
			
			panel.SetActive(false);
		}
	}

	public void levels_selection(int pass)
	{
		levels_select = pass;
		closeAllPanels();
		panels[3].SetActive(true);
		loadinganim.GetComponent<Animator>().enabled = true;
		Invoke ("loadlevel", 2.5f);

	}
	void loadlevel()
	{
		Application.LoadLevel("GamePlay");
	}



}
