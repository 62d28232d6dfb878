/*
 * Runs the player vehicle's level. Trigger zones around the car open code panels, swap barrier
 * animators, fill a loading bar in the parking bay and reveal the missile, and UI buttons then
 * tilt, lock and fire it. Most progress lives in static flags that Start clears and Update reads
 * each frame: loading bar, then camBool camera glide, then tilting with upDownBool or DownUpBool,
 * then shootCam_bool with start_engine. FixedUpdate ramps the exhaust until it raises
 * start_engine_now, and Update then starts forMissileSystem, a timed camera sequence ending on the
 * win panel, a level unlock and a frozen time scale. Particle hits and hurdle collisions drain the
 * health slider, and a hit at zero sets levelfailBool, which opens the fail panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public class PlayerCarNew : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so other scripts reach the car without a serialized reference; if several
	/// cars exist, the last one to wake wins.
	/// </summary>
	public static PlayerCarNew instance;
    public GameObject missile_Obj, missile_Obj_forShoot, desPanel;
    /// <summary>
    /// Each camera_last array serves one level or a group of levels in forMissileSystem and is
    /// indexed by Random.Range(0,2). Every one except camera_last18 therefore needs at least two
    /// entries; camera_last18 is only read at index 0.
    /// </summary>
    public GameObject[] camera_last, camera_last1, camera_last2, camera_last3, camera_last4, camera_last5, camera_last9, camera_last11, camera_last12, camera_last13, camera_last14, camera_last16, camera_last18, camera_afterEffects,afterEffectsPos;
    public GameObject camPos, cam_Car, shootCam_pos, newCamera_whileMissileLaunch;
    /// <summary>
    /// These are static, so they outlive a scene reload; Start resets each one, which lets the
    /// restart_game reload begin from a clean state.
    /// </summary>
    public static bool showloading, camBool, upDownBool, DownUpBool, shootCam_bool, start_engine, start_engine_now, newCam_active,levelfailBool;
    public GameObject[] afterLoadingMissile_Base;

    /// <summary>
    /// Start sets this false. While it stays false, the barrier_anim1 trigger opens the
    /// verification box on entry and closes it on exit.
    /// </summary>
    public bool Control;

    public Text loading_show;
    /// <summary>
    /// Counts up alongside the slider in steps of 2, so both reach exactly 100 on the same frame
    /// and the completion check can require both.
    /// </summary>
    public int show_per;

    /// <summary>
    /// Missile pitch in degrees, written to the local X angle. It changes by 0.5 per frame while a
    /// tilt button is held, giving a range from -0.5 to 50.5.
    /// </summary>
    public float rotation_val = 0;

	 /// <summary>
	 /// Emission rate for the exhaust particles, raised by 0.5 every physics step after firing. The
	 /// launch starts when it equals 40.
	 /// </summary>
	 public float engine_smoke = 0f;
     public ParticleSystem ps;

     public RuntimeAnimatorController[] barrierUpDown;
     public Animator barrierObj;
     public Animator barrierObj1;

    /// <summary>
    /// Remembered indices: hideblurcam into camera_afterEffects, lastCam into the level's
    /// ending-camera array. They are stored so the second branch in forMissileSystem switches off
    /// the same camera it switched on.
    /// </summary>
    public static int hideblurcam, lastCam;

    public GameObject showBlastEffects, winCam;

    public GameObject enemyChar;
    public static bool isEnemyAlert;
    private Transform savedPos;
    public RuntimeAnimatorController[] CameraStartAnimations; 
    public RuntimeAnimatorController[] AfterLoadingAnim;
    public GameObject up, down;
	public GameObject CameraStart,minimapCanvas,afterLoadingCam;
    public GameObject codePanel,codeVerificationBox;
    public Button OkButton;
    /// <summary>
    /// One entry per selectable level, read with MainMenu.levels_select, so the array must be at
    /// least as long as the highest level index plus one.
    /// </summary>
    public string[] code;
    public Text mytext;

    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start () {
        Control = false;
        // Shows the current level's code on the panel text as soon as the scene starts.
        mytext.text=code[MainMenu.levels_select];
        isEnemyAlert = false;
        levelfailBool = false;
		showloading = false;
        camBool = false;
        upDownBool = false;
        DownUpBool = false;
        shootCam_bool = false;
        start_engine = false;
        start_engine_now = false;
        newCam_active = false;

        show_per = 0;
        rotation_val = 0;

        hideblurcam = 0;
        lastCam = 0;
	}
    /// <summary>
    /// Runs once per launch, started from Update when start_engine_now is raised. Waits of 2, 5,
    /// 0.8, 3, 5 and 6 seconds give a scaled-time timeline of about 21.8 seconds. It moves from the
    /// look-at camera to a flash and a random after-effect camera, then a level-specific ending
    /// camera, then the win camera, and finally the win panel.
    /// </summary>
    IEnumerator forMissileSystem()
    {
        yield return new WaitForSeconds(2f);
		cam_Car.GetComponent<RCC_Camera>().enabled=false;
		cam_Car.GetComponent<LookatTarget>().enabled=true;
		
		yield return new WaitForSeconds(5f);


        // forLoadMissile leaves this Animator disabled, so it has to be turned back on here or the
        // flash panel would show without playing.
        if (GameController.instance.panel_effect.GetComponent<Animator>().enabled==false)
        {
        	GameController.instance.panel_effect.GetComponent<Animator>().enabled=true;
		}
		minimapCanvas.SetActive(false);
        GameController.instance.panel_effect.SetActive(true);
		newCamera_whileMissileLaunch.SetActive(false);
		
		cam_Car.GetComponent<LookatTarget>().enabled=false;
        cam_Car.SetActive(false);
        
		// The integer overload excludes the upper bound, so this picks 0 or 1.
		hideblurcam = Random.Range(0, 2);
        camera_afterEffects[hideblurcam].SetActive(true);

		

        // Gives the flying missile its speed values and moves it to this level's afterEffectsPos
        // entry. The cinematic therefore shows it from a fixed place per level, wherever it was
        // actually fired.
        missile_Obj_forShoot.transform.GetChild(0).GetComponent<MoverMissile>().Speed= 1500;
		missile_Obj_forShoot.transform.GetChild(0).GetComponent<MoverMissile>().SpeedMax= 1500;
		missile_Obj_forShoot.transform.GetChild(0).GetComponent<MoverMissile>().SpeedMult=300;
        missile_Obj_forShoot.transform.GetChild(0).transform.position = afterEffectsPos[MainMenu.levels_select].transform.position;
        missile_Obj_forShoot.transform.GetChild(0).transform.rotation = afterEffectsPos[MainMenu.levels_select].transform.rotation;
		
		yield return new WaitForSeconds(0.8f);
		minimapCanvas.SetActive(true);
		// Points the minimap at the flying missile and sets the minimap camera's far plane to 300,
		// so the map follows the missile during the ending.
		minimapCanvas.transform.GetChild(0).GetComponent<bl_MiniMap>().m_Target= missile_Obj_forShoot.transform.GetChild(0).gameObject;
		minimapCanvas.transform.GetChild(0).transform.GetChild(0).GetComponent<Camera>().far=300;
		
		
		GameController.instance.panel_effect.SetActive(false);
		
        yield return new WaitForSeconds(3f);
        camera_afterEffects[hideblurcam].SetActive(false);
        
		// Several levels share one array. For example, levels 1, 6 and 14 all use camera_last1.
		// Levels 17 and 19 always use camera_last18[0] and leave lastCam unchanged. A level index
		// not listed here switches on no ending camera.
		if (MainMenu.levels_select == 0)
        {
			lastCam = Random.Range(0,2);
        	camera_last[lastCam].SetActive(true);
        }
        else if (MainMenu.levels_select == 1 || MainMenu.levels_select == 6 || MainMenu.levels_select == 14)
        {
        	lastCam = Random.Range(0,2);
        	camera_last1[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 2)
        {
        	lastCam = Random.Range(0,2);
        	camera_last2[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 3 || MainMenu.levels_select == 7)
        {
			lastCam = Random.Range(0,2);
        	camera_last3[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 4)
        {
        	lastCam = Random.Range(0,2);
        	camera_last4[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 5 || MainMenu.levels_select == 9)
        {
			lastCam = Random.Range(0,2);
        	camera_last5[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 8)
        {
			lastCam = Random.Range(0,2);
        	camera_last9[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 10 || MainMenu.levels_select == 16)
        {
			lastCam = Random.Range(0,2);
        	camera_last11[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 11)
        {
			lastCam = Random.Range(0,2);
        	camera_last12[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 12)
        {
			lastCam = Random.Range(0,2);
        	camera_last13[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 13)
        {
			lastCam = Random.Range(0,2);
        	camera_last14[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 15 || MainMenu.levels_select == 18)
        {
			lastCam = Random.Range(0,2);
        	camera_last16[lastCam].SetActive(true);
		}
        else if (MainMenu.levels_select == 17 || MainMenu.levels_select == 19)
        {
        	camera_last18[0].SetActive(true);
		}
        // This branch mirrors the one above and reuses lastCam, so the camera switched on is the
        // one switched off.
        yield return new WaitForSeconds(5f);
        if (MainMenu.levels_select == 0)
        {
			camera_last[lastCam].SetActive(false);
        }else if (MainMenu.levels_select == 1 || MainMenu.levels_select == 6 || MainMenu.levels_select == 14)
        {
        	camera_last1[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 2)
        {
        	camera_last2[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 3 || MainMenu.levels_select == 7)
        {
        	camera_last3[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 4)
        {
        	camera_last4[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 5 || MainMenu.levels_select == 9)
        {
        	camera_last5[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 8)
        {
        	camera_last9[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 10 || MainMenu.levels_select == 16)
        {
        	camera_last11[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 11)
        {
        	camera_last12[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 12)
        {
        	camera_last13[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 13)
        {
        	camera_last14[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 15 || MainMenu.levels_select == 18)
        {
        	camera_last16[lastCam].SetActive(false);
		}else if (MainMenu.levels_select == 17 || MainMenu.levels_select == 19)
        {
        	camera_last18[0].SetActive(false);
		}

        // The win camera takes over once the ending camera is switched off, and it stays on behind
        // the win panel.
        winCam.SetActive(true);
        
        yield return new WaitForSeconds(6f);
        // The ads are shown at once: the time scale is dropped to near zero at the end of this
        // block, which would hold back a delayed call for about 100 seconds.
        showads();

        GameController.instance.closeAllPanels();
        GameController.instance.panels[3].SetActive(true);
        GameController.instance.MapMini.SetActive(false);

        // Only raises the stored unlock. Winning level 3 with LevelsUnlock at 3 stores 4, while
        // replaying level 1 with LevelsUnlock at 4 leaves it at 4.
        if (PlayerPrefs.GetInt("LevelsUnlock") <= MainMenu.levels_select)
        {
            PlayerPrefs.SetInt("LevelsUnlock",MainMenu.levels_select + 1);
        }

        // A tiny positive scale, rather than 0, slows gameplay almost to a stop behind the win
        // panel. Scaled waits and deltaTime-based motion are slowed by the same factor.
        Time.timeScale = 0.0001f;
    }
	// Update is called once per frame
	void Update () {
		// While the car sits in the parking trigger, each frame adds 2 to both the slider and
		// show_per. Starting from 0, both reach 100 after 50 frames.
		if (showloading) {
            // A new Invoke is queued on every frame that showloading stays true, so desPanel
            // appears 3 seconds after the first frame in the bay, unless the carrier leaves first.
            Invoke("showDesPanel", 3f);
            print("when it comes in update!!! jordan");
			if(GameController.instance.slider_forLoading.GetComponent<Slider>().value <= 98 && show_per <=98)
			{
				GameController.instance.slider_forLoading.GetComponent<Slider> ().value += 2f;
				show_per += 2;
				loading_show.text = show_per.ToString();
			// This check sits inside the <=98 branch, so it fires on exactly the frame the values
			// step from 98 to 100. After that the outer condition is false and the block does
			// nothing.
			if(GameController.instance.slider_forLoading.GetComponent<Slider> ().value == 100  && show_per == 100)
				{
                    // Making the body kinematic stops physics from moving the parked car while the
                    // after-loading camera animation for this level plays. camBool then starts the
                    // camera glide.
                    GetComponent<Rigidbody>().isKinematic = true;
				GameController.instance.panels[0].SetActive (false);
                afterLoadingCam.SetActive(true);
                afterLoadingCam.GetComponent<Animator>().runtimeAnimatorController=AfterLoadingAnim[MainMenu.levels_select];
				GameController.instance.slider_forLoading.SetActive (false);
                   camBool = true;
				showloading=false;
                }
            }
		}
		if (camBool) {
			// Lerp with 5 * deltaTime closes a fixed fraction of the remaining gap each frame. At
			// 60 fps that is about 8%, so the camera eases toward camPos and never lands exactly
			// on it.
			cam_Car.transform.position = Vector3.Lerp (cam_Car.transform.position, camPos.transform.position, 5 * Time.deltaTime);
			cam_Car.transform.rotation = Quaternion.Lerp (cam_Car.transform.rotation, camPos.transform.rotation, 5 * Time.deltaTime);
		}

        // shootbtn clears camBool before setting this flag, so only one of the two glides steers
        // cam_Car at a time, here with the faster factor of 6.
        if (shootCam_bool)
        {
            cam_Car.transform.position = Vector3.Lerp(cam_Car.transform.position, shootCam_pos.transform.position, 6 * Time.deltaTime);
            cam_Car.transform.rotation = Quaternion.Lerp(cam_Car.transform.rotation, shootCam_pos.transform.rotation, 6 * Time.deltaTime);
        }

        // Holding Up raises the pitch. The limit is tested before adding 0.5, so the value can end
        // at 50.5.
        if (upDownBool && rotation_val <= 50)
        {
            rotation_val += 0.5f;
            missile_Obj.transform.localEulerAngles = new Vector3(rotation_val, 0, 0);
            // With 0.5 steps from 0, the open window 43..47 holds 43.5, 44, 44.5, 45, 45.5, 46 and
            // 46.5. Only inside it is the target-set button visible and animated.
            if(rotation_val > 43 && rotation_val < 47)
            {
                GameController.instance.targetSet_Btn.SetActive(true);
                GameController.instance.upBtn.GetComponent<Animator>().enabled = false;
                GameController.instance.downBtn.GetComponent<Animator>().enabled = false;
                GameController.instance.targetSet_Btn.GetComponent<Animator>().enabled = true;
            }else
            {
                GameController.instance.targetSet_Btn.SetActive(false);
            }

            // Outside the window, the button pointing toward the window is animated: Up below 43
            // and Down above 47. At exactly 43 or 47 none of these animators change.
            if(rotation_val < 43)
            {
                GameController.instance.upBtn.GetComponent<Animator>().enabled = true;
                GameController.instance.downBtn.GetComponent<Animator>().enabled = false;
                GameController.instance.targetSet_Btn.GetComponent<Animator>().enabled = false;
            }else if(rotation_val > 47)
            {
                GameController.instance.upBtn.GetComponent<Animator>().enabled = false;
                GameController.instance.downBtn.GetComponent<Animator>().enabled = true;
                GameController.instance.targetSet_Btn.GetComponent<Animator>().enabled = false;
            }
        }

        // The mirror of the Up block. The floor is tested before subtracting, so the pitch can
        // reach -0.5. If both buttons are held, the two blocks cancel and the pitch stays put.
        if (DownUpBool && rotation_val >= 0)
        {
            rotation_val -= 0.5f;
            missile_Obj.transform.localEulerAngles = new Vector3(rotation_val, 0, 0);
            if (rotation_val > 43 && rotation_val < 47)
            {
                GameController.instance.targetSet_Btn.SetActive(true);
                GameController.instance.upBtn.GetComponent<Animator>().enabled = false;
                GameController.instance.downBtn.GetComponent<Animator>().enabled = false;
                GameController.instance.targetSet_Btn.GetComponent<Animator>().enabled = true;
            }else
            {
                GameController.instance.targetSet_Btn.SetActive(false);
            }

            if (rotation_val < 43)
            {
                GameController.instance.upBtn.GetComponent<Animator>().enabled = true;
                GameController.instance.downBtn.GetComponent<Animator>().enabled = false;
                GameController.instance.targetSet_Btn.GetComponent<Animator>().enabled = false;
            }
            else if (rotation_val > 47)
            {
                GameController.instance.upBtn.GetComponent<Animator>().enabled = false;
                GameController.instance.downBtn.GetComponent<Animator>().enabled = true;
                GameController.instance.targetSet_Btn.GetComponent<Animator>().enabled = false;
            }
        }

        // FixedUpdate raises this flag when the exhaust ramp finishes. It is cleared on the same
        // frame, so the missile's components are enabled and the coroutine starts only once.
        if (start_engine_now)
        {
            missile_Obj_forShoot.transform.GetChild(0).GetComponent<MoverMissile>().enabled = true;
            missile_Obj_forShoot.transform.GetChild(0).GetComponent<Damage>().enabled = true;
            missile_Obj_forShoot.transform.GetChild(0).GetComponent<CapsuleCollider>().enabled = true;
            missile_Obj_forShoot.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
            StartCoroutine("forMissileSystem");
            start_engine_now = false;
        }

        // While the car is inside an enemyFire zone, the enemy turns a little toward it every
        // frame.
        if (isEnemyAlert)
        {
           EnemyFire(enemyChar);
        }

        // Health code sets this flag. The block hides the minimap, shows the fail ads and panel,
        // and freezes time, then clears the flag so it runs once.
        if (levelfailBool)
        {
            GameController.instance.MapMini.SetActive(false);
            showadss();

            GameController.instance.closeAllPanels();
            GameController.instance.panels[4].SetActive(true);
            Time.timeScale = 0.0001f;
            levelfailBool = false;
        }
    }
    /// <summary>
    /// Called at the end of a win; showadss is the fail-path counterpart and calls a different
    /// AdsManager method after the banner.
    /// </summary>
    public void showads()
    {
        AdsManager.Instance.showBanner();
        AdsManager.Instance.ShowUnityApplovinAdmob();
    }
    public void showadss()
    {
        AdsManager.Instance.showBanner();
        AdsManager.Instance.showapplovinUNity();
    }

	/// <summary>
	/// The emission module is a handle to the particle system, so setting rateOverTime on the local
	/// copy changes the live system.
	/// </summary>
	public void FixedUpdate()
	{
       if (start_engine)
        {
            var em = ps.emission;
            engine_smoke+=0.5f;
            // An exact comparison works because 0.5 steps are exact in floating point. Starting
            // from 0, the value hits 40 after 80 physics steps. A starting value that is not a
            // multiple of 0.5 would never equal 40.
            if(engine_smoke == 40)
            {
                start_engine = false;
                start_engine_now = true;
            }
            em.rateOverTime = engine_smoke;
        }

		
	}

    /// <summary>
    /// Each particle hit takes 2 from the health slider. Failure is flagged only by a hit that
    /// arrives when the value is already exactly 0, so it takes one more hit after health reaches
    /// zero.
    /// </summary>
    public void OnParticleCollision(GameObject cc)
    {
        if (GameController.instance.healthBar.value >= 0)
        {
            if (GameController.instance.healthBar.value == 0)
            {
                levelfailBool = true;
            }else
            {
                GameController.instance.healthBar.value -= 2;
            }
        }
    }

    /// <summary>
    /// Dispatches on the tag of the trigger entered; the matching OnTriggerExit cases undo or
    /// finish what each one starts.
    /// </summary>
    public void OnTriggerEnter(Collider coll)
    {
        switch (coll.gameObject.tag)
        {
            case "parking":
                // Starts the loading bar that Update fills; leaving the zone resets it.
                showloading = true;
                GameController.instance.slider_forLoading.SetActive(true);
                break;

            // Opens the code panel and hides panels[0]; CodeOK closes the panel and switches the
            // entry barrier's animator.
            case "barrier_anim":
                Debug.Log("CodePoint");
                codePanel.SetActive(true);
                GameController.instance.panels[0].SetActive(false);
                break;

            case "barrier_anim1":
                if (!Control)
                {
                    codeVerificationBox.SetActive(true);
                    GameController.instance.panels[0].SetActive(false);
                }
                break;

            case "barrier_anim_load":
                // For each barrier, barrierUpDown[0] is assigned on entry and barrierUpDown[1] on
                // exit, so the array needs both entries.
                GameObject.FindGameObjectWithTag("barrierLoad").GetComponent<Animator>().runtimeAnimatorController = barrierUpDown[0];
                break;

            case "enemyFire":
                // The enemy is taken to be the first child of the trigger. Its animator bools
                // start the walk-back and shoot states, and isEnemyAlert makes Update turn it
                // toward the car.
                enemyChar = coll.transform.GetChild(0).gameObject;
                enemyChar.GetComponent<Animator>().SetBool("IsWalkBwd", true);
                enemyChar.GetComponent<Animator>().SetBool("IsShoot", true);
                isEnemyAlert = true;
                break;

            case "loadingmiss":
                // The collider is disabled first, so the missile-loading sequence runs only once
                // even if the car re-enters.
                coll.GetComponent<BoxCollider>().enabled = false;
                StartCoroutine("forLoadMissile");
                break;

        }
    }
    /// <summary>
    /// Hides every base; forLoadMissile then shows only the first one.
    /// </summary>
    public void hideBase()
    {
        foreach (GameObject obj in afterLoadingMissile_Base)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Over about 2.1 seconds: hides panels[0], shows the flash panel with its Animator disabled,
    /// reveals the missile behind it, then removes the overlay and swaps in the first base.
    /// </summary>
    IEnumerator forLoadMissile()
    {
        GameController.instance.panels[0].SetActive(false);
        yield return new WaitForSeconds(0.8f);
        GameController.instance.panel_effect.SetActive(true);
        GameController.instance.panel_effect.GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(1f);
        missile_Obj.SetActive(true);
        
        
        yield return new WaitForSeconds(0.3f);
        GameController.instance.panel_effect.SetActive(false);
        hideBase();
        afterLoadingMissile_Base[0].SetActive(true);
    }


    /// <summary>
    /// Turns the enemy's forward vector toward the car by at most 8 * deltaTime radians, about 7.6
    /// degrees per frame at 60 fps. A maxMagnitudeDelta of 0 keeps the vector's length. The result
    /// has no height clamp, so the enemy can pitch as well as yaw.
    /// </summary>
    public void EnemyFire(GameObject col)
    {
        Vector3 targetRotation = gameObject.transform.position - col.transform.position;
        Vector3 targetDir = Vector3.RotateTowards(col.transform.forward, targetRotation, Time.deltaTime * 8, 0);
        Debug.DrawRay(col.transform.position, targetDir, Color.red);

        col.transform.rotation = Quaternion.LookRotation(targetDir);
    }
    public void OnTriggerExit(Collider coll)
    {
        switch (coll.gameObject.tag) 
        {
            case "parking":
			// Leaving the bay resets the bar and show_per to 0 and cancels any queued showDesPanel
			// calls, so re-entering starts loading from scratch.
			GameController.instance.slider_forLoading.GetComponent<Slider> ().value = 0;
				show_per = 0;
                GameController.instance.slider_forLoading.SetActive(false);
                showloading = false;
                CancelInvoke("showDesPanel");
                break;

            case "barrier_anim":
                GameObject.FindGameObjectWithTag("barrierEntry").GetComponent<Animator>().runtimeAnimatorController = barrierUpDown[1];

                break;

            case "barrier_anim1":
                print(Control);
                if (!Control)
                {
                    codeVerificationBox.SetActive(false);
                    GameController.instance.panels[0].SetActive(true);
                    GameObject.FindGameObjectWithTag("barrierExit").GetComponent<Animator>().runtimeAnimatorController = barrierUpDown[1];
                }
                
                break;

            case "barrier_anim_load":
                GameObject.FindGameObjectWithTag("barrierLoad").GetComponent<Animator>().runtimeAnimatorController = barrierUpDown[1];

                break;

            case "enemyFire":
                // Clears the enemy's animator bools and snaps it back to its parent's origin and
                // rotation, undoing the turning done by EnemyFire.
                enemyChar.GetComponent<Animator>().SetBool("IsWalkBwd", false);
                enemyChar.GetComponent<Animator>().SetBool("IsShoot", false);
                enemyChar.transform.localPosition = new Vector3(0, 0, 0);
                enemyChar.transform.localRotation = Quaternion.identity;
                isEnemyAlert = false;
                break;

        }
    }

    #region Buttonspressing
    /// <summary>
    /// The tilt buttons act while held: pointer down sets the flag Update reads, and pointer up
    /// clears it.
    /// </summary>
    public void btnUp_pointerDown()
    {
        upDownBool = true;
    }
    public void btnUp_pointerUp()
    {
        upDownBool = false;
    }
    public void btnDown_pointerDown()
    {
        DownUpBool = true;
    }
    public void btnDown_pointerUp()
    {
        DownUpBool = false;
    }

    /// <summary>
    /// Dispatches UI button actions by string; any unknown value does nothing.
    /// </summary>
    public void functionsAll(string param)
    {
        switch (param)
        {
            case "targetset":
                // Locking the target hides the tilt buttons, shows Fire, and disables the car
                // controller so the vehicle can no longer be driven.
                GameController.instance.upBtn.SetActive(false);
                GameController.instance.downBtn.SetActive(false);
                GameController.instance.targetSet_Btn.SetActive(false);
                GameController.instance.fireBtn.SetActive(true);
                GetComponent<RCC_CarControllerV3>().enabled = false;
                

                break;
            case "shootbtn":
                // Hides the static missile and shows the flying copy at the same position and
                // rotation. It also hands the camera to the shoot glide and starts the exhaust
                // ramp that leads to launch.
                up.SetActive(false);
                down.SetActive(false);
                camBool = false;
                shootCam_bool = true;
                missile_Obj.SetActive(false);
                missile_Obj_forShoot.SetActive(true);
                GameController.instance.closeAllPanels();
                start_engine = true;
                missile_Obj_forShoot.transform.position = missile_Obj.transform.position;
                missile_Obj_forShoot.transform.rotation = missile_Obj.transform.rotation;
                break;

            case "restart_game":
                // Reloads the current scene; the static flags are reset by Start in the fresh
                // instance.
                Application.LoadLevel(Application.loadedLevel);
                break;
        }
    }
    #endregion

   public void OnCollisionEnter(Collision cc)
    {
        switch (cc.gameObject.tag)
        {
            // Each hurdle hit takes 5 from health, and a hit when health is already 0 flags
            // failure, the same rule as particle hits.
            case "hurdles":
    print("collision detection!!!");
                if (GameController.instance.healthBar.value >= 0)
                {
                    if (GameController.instance.healthBar.value == 0)
                    {
                        levelfailBool = true;
                    }
                    else
                    {
                        GameController.instance.healthBar.value -= 5;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Called when the code is accepted: closes the code panel, restores panels[0] and gives the
    /// entry barrier barrierUpDown[0].
    /// </summary>
    public void CodeOK()
    {
            codePanel.SetActive(false);
            GameController.instance.panels[0].SetActive(true);
            GameObject.FindGameObjectWithTag("barrierEntry").GetComponent<Animator>().runtimeAnimatorController = barrierUpDown[0];
            Debug.Log("out");
    }

    /// <summary>
    /// Only ever called by name through Invoke from Update; OnTriggerExit cancels it when the car
    /// leaves the bay.
    /// </summary>
    void showDesPanel()
    {
        desPanel.SetActive(true);
    }
}
