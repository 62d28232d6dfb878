/*
 * Builds the gameplay scene for the level index in MainMenu.levels_select and handles in-game
 * buttons through string commands in AllFuntions. On Start, that index picks the intro camera
 * animation and the matching child of Levels_All, vehicles_Pos and enemies_targets, and the
 * vehicle is moved to that spawn child's position and rotation. panels is used by position: 0 is
 * shown on resume and skip, 2 on pause. The static fornext flag carries a Next request across the
 * scene load to MainMenu, which opens its level panel and clears it.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach it from their own Start.
    /// </summary>
    public static GameController instance;
    public GameObject[] panels;
    public GameObject panel_effect;
    public GameObject upBtn;
    public GameObject downBtn;
    public GameObject fireBtn;
    public GameObject targetSet_Btn;
    public GameObject slider_forLoading;
    public UnityEngine.UI.Slider healthBar;

    /// <summary>
    /// Static so its value outlives the load of the MainMenu scene.
    /// </summary>
    public static bool fornext;
    public RuntimeAnimatorController[] CameraStartAnimations;
    public GameObject CameraStart;
    

    public GameObject rccmainCamera,MapMini;
    public GameObject Levels_All, vehicles_Pos, vehicle, enemies_targets;
    public bool issteering = true;
    public bool isaccelometer = true;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {

        Time.timeScale = 1;

        //Disable map after start
        MapMini.SetActive(false);
        panels[0].SetActive(false);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // levels_select must be a valid index into CameraStartAnimations and into each parent's
        // children. For example, a value of 3 enables the fourth child of Levels_All, vehicles_Pos
        // and enemies_targets.
        CameraStart.GetComponent<Animator>().runtimeAnimatorController = CameraStartAnimations[MainMenu.levels_select];
        fornext = false;
        Levels_All.transform.GetChild(MainMenu.levels_select).gameObject.SetActive(true);
        vehicles_Pos.transform.GetChild(MainMenu.levels_select).gameObject.SetActive(true);
        vehicle.transform.position = vehicles_Pos.transform.GetChild(MainMenu.levels_select).transform.position;
        vehicle.transform.rotation = vehicles_Pos.transform.GetChild(MainMenu.levels_select).transform.rotation;
        enemies_targets.transform.GetChild(MainMenu.levels_select).gameObject.SetActive(true);



    }

    void Update()
    {


    }

    public void closeAllPanels()
    {

        foreach (GameObject panel in panels)
        {

            panel.SetActive(false);
        }
    }

    public void AllFuntions(string param)
    {
        switch (param)
        {

            case "pause":
                AdsManager.Instance.showBanner();
                AdsManager.Instance.showHeyzapUnity();
                PlayerCarNew.instance.minimapCanvas.SetActive(false);

                // Time nearly stops: one real second now advances game time by 0.0001 seconds.
                Time.timeScale = 0.0001f;

                closeAllPanels();
                panels[2].SetActive(true);

                MapMini.SetActive(false);

                break;


            case "resume":
                MapMini.SetActive(true);
                PlayerCarNew.instance.minimapCanvas.SetActive(true);
                Time.timeScale = 1;

                closeAllPanels();
                panels[0].SetActive(true);

                break;


            case "home":
                Time.timeScale = 1;
                Application.LoadLevel("MainMenu");
                AdsManager.Instance.showHeyzapUnity();
                break;
            case "Next":
                Time.timeScale = 1;
                fornext = true;
                Application.LoadLevel("MainMenu");
                break;


            case "restart":
                MapMini.SetActive(false);
                Time.timeScale = 1;
                // Reloads the current scene by index. Start runs again with the same static
                // levels_select, so the same level is rebuilt.
                Application.LoadLevel(Application.loadedLevel);

                break;


            case "skip":
                closeAllPanels();
                MapMini.SetActive(true);
                CameraHide.hide_instance.closeCamera();
                panels[0].SetActive(true);
                break;

            case "controlSwitch":
               
                // The three branches cycle the controls: none, then steering wheel, then
                // accelerometer, then none again. With both flags at their default of true, the
                // first press lands in the last branch and turns both off. The next press enables
                // steering, and the one after sets isaccelometer and switches to the
                // accelerometer.
                if (issteering == false && isaccelometer == false)
                {
                    issteering = true;

                    RCC_Settings.Instance.useSteeringWheelForSteering = true; //Using to switch ON/OFF SteeringController
                    RCC_Settings.Instance.useAccelerometerForSteering = false; //Using to switch ON/OFF AccelerometerController
                }
                else if (issteering == true && isaccelometer == false)
                {
                    isaccelometer = true;

                    RCC_Settings.Instance.useSteeringWheelForSteering = false; //Using to switch ON/OFF SteeringController
                    RCC_Settings.Instance.useAccelerometerForSteering = true; //Using to switch ON/OFF AccelerometerController
                }
                else
                {
                    issteering = false;
                    isaccelometer = false;

                    RCC_Settings.Instance.useSteeringWheelForSteering = false; //Using to switch ON/OFF SteeringController
                    RCC_Settings.Instance.useAccelerometerForSteering = false; //Using to switch ON/OFF AccelerometerController
                }


                break;


        }





    }
    /// <summary>
    /// The tutorial's Got it button invokes this by name; it starts play as skip does.
    /// </summary>
    public void StartGame()
    {
        AllFuntions("skip");
    }
    public void smiley()
    {
        AdsManager.Instance.showUnityAdmob();
    }

}
