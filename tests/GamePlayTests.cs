/*
 * Exercises the GamePlay scene end to end. Every test starts it through Load, often with a chosen
 * level, then gives Play a run of "wait" steps, measured in seconds of game time, and "send" steps
 * naming an object, a method and sometimes an argument. Checks read the scene back through Active,
 * Obj, Get and Controller; some also search the text Play returns, where ad calls show up as
 * printed lines. Waits add up, so two checks around a short wait pin a timing between two bounds.
 * Load resets the statically held PlayerPrefs, time scale, audio pause and menu and host flags, so
 * a test can reload partway through and start clean.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GamePlayTests
{
    /// <summary>
    /// A property rather than a cached field, so after a reload it gives the car of the scene
    /// loaded last.
    /// </summary>
    static PlayerCarNew Car => PlayerCarNew.instance;

    [Fact]
    public void LevelSetUpPlacesTheChosenLevelAndTypesItsBriefing()
    {
        Load("GamePlay", 5);
        Play("wait 0.05");
        // Level 5 is chosen, so the intro camera runs the level-5 controller and only the level-5
        // geometry and enemies are on.
        Assert.Equal("CameraStartLevel5", Controller("CameraStart"));
        Assert.True(Active("Level5") && Active("Enemies5") && !Active("Level4"));
        // Only z is compared, so the car is checked as placed at its spawn point along the level's
        // length.
        Assert.Equal(Obj("SpawnPoint5").transform.position.z, Car.transform.position.z);
        Assert.False(Active("HUD") || Active("MapMini"));
        Assert.Equal(Car.code[5], Car.mytext.text);
        string briefing = Get<Typetext>("Typetext").message[5];
        // StartsWith takes the expected prefix first: after 0.05 s the shown text is the start of
        // the briefing but, as the next check shows, not all of it, because it is typed out over
        // time.
        Assert.StartsWith(Get<Text>("Typetext").text, briefing);
        Assert.NotEqual(briefing, Get<Text>("Typetext").text);
        // By 4.05 s in all, typing has finished and the skip button has appeared.
        Play("wait 4");
        Assert.Equal(briefing, Get<Text>("Typetext").text);
        Assert.True(Active("SkipButton"));
    }

    [Fact]
    public void SkipOrTheTutorialsGotItStartsPlay()
    {
        Load("GamePlay");
        // Skipping at 0.1 s goes straight to play: HUD and minimap on, intro camera off.
        Play("wait 0.1", "send GameController AllFuntions skip");
        Assert.True(Active("HUD") && Active("MapMini") && !Active("CameraStart"));

        // The second half reloads the scene and instead waits out the tutorial until its Got It
        // button is shown.
        Load("GamePlay");
        Play("wait 5");
        Assert.True(Active("GotItButton"));
        // The HUD is still off 0.9 s after Got It and on by 1.1 s, so play starts within that
        // window.
        Play("send TextScript GotIt", "wait 0.9");
        Assert.False(Active("HUD"));
        Play("wait 0.2");
        Assert.True(Active("HUD") && Active("MapMini") && !Active("CameraStart"));
    }

    [Fact]
    public void PauseResumeHomeNextRestartAndTheSmiley()
    {
        Load("GamePlay");
        // Pausing prints an ad call and hides the HUD and minimap canvas.
        Assert.Contains("showHeyzapUnity", Play("wait 0.1", "send GameController AllFuntions skip", "send GameController AllFuntions pause"));
        Assert.True(Active("PausePanel") && !Active("HUD") && !Active("minimapCanvas"));
        // Pause sets the time scale to 0.0001 rather than 0, and resume sets it back to 1.
        Assert.Equal(0.0001f, Time.timeScale);
        Play("send GameController AllFuntions resume");
        Assert.True(Active("HUD") && Active("minimapCanvas") && !Active("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("showUnityAdmob", Play("send GameController smiley"));
        Play("send GameController AllFuntions restart", "wait 0.05");
        // Restart reloads build index 2, the GamePlay scene, which opens again on the intro
        // camera.
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Active("CameraStart") && !Active("HUD"));
        // The car's restart_game path gives the same fresh intro as the controller's restart.
        Play("send GameController AllFuntions skip", "send PlayerCarNew functionsAll restart_game", "wait 0.05");
        Assert.True(Active("CameraStart") && !Active("HUD"));
        // Home loads index 1, the scene holding MainPanel; Next also loads index 1 but opens the
        // level-select panel instead.
        Play("send GameController AllFuntions home", "wait 0.05");
        Assert.True(Application.loadedLevel == 1 && Active("MainPanel"));
        Load("GamePlay");
        Play("wait 0.1", "send GameController AllFuntions Next", "wait 0.05");
        Assert.True(Application.loadedLevel == 1 && Active("LevelSelectPanel") && !Active("MainPanel"));
    }

    [Fact]
    public void ControlSwitchCyclesNeitherWheelAccelerometer()
    {
        Load("GamePlay");
        // Select is lazy, so the four sends run one after another only when ToArray enumerates the
        // sequence once.
        var modes = Enumerable.Range(0, 4).Select(_ =>
        {
            Play("send GameController AllFuntions controlSwitch");
            return (RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering);
        });
        // Three steering modes cycle (neither, wheel, accelerometer), so the fourth press is back
        // at neither.
        Assert.Equal(new[] { (false, false), (true, false), (false, true), (false, false) }, modes.ToArray());
    }

    [Fact]
    public void EntryAndLoadingBarriersRiseAndFall()
    {
        Load("GamePlay");
        // The entry barrier trigger opens the code panel and hides the HUD until CodeOK.
        Play("wait 0.1", "send GameController AllFuntions skip", "send PlayerCarNew OnTriggerEnter barrier_anim");
        Assert.True(Active("codePanel") && !Active("HUD"));
        Play("send PlayerCarNew CodeOK");
        Assert.True(!Active("codePanel") && Active("HUD"));
        // A correct code raises the entry barrier; leaving the trigger lowers it again.
        Assert.Equal("BarrierUp", Controller("barrierEntry"));
        Play("send PlayerCarNew OnTriggerExit barrier_anim");
        Assert.Equal("BarrierDown", Controller("barrierEntry"));
        // The loading barrier rises and falls on its own trigger without asking for a code.
        Play("send PlayerCarNew OnTriggerEnter barrier_anim_load");
        Assert.Equal("BarrierUp", Controller("barrierLoad"));
        Play("send PlayerCarNew OnTriggerExit barrier_anim_load");
        Assert.Equal("BarrierDown", Controller("barrierLoad"));
    }

    [Fact]
    public void KeypadClearsAWrongCodeAndOpensTheExitOnceForTheRightOne()
    {
        Load("GamePlay", 2);
        // Level 2 is chosen, so the car's code for level 2 opens the exit; the 0.05 s wait lets
        // the verification box come up.
        Play("wait 0.1", "send GameController AllFuntions skip", "send PlayerCarNew OnTriggerEnter barrier_anim1", "wait 0.05");
        Assert.True(Active("codeVerificationBox") && !Active("HUD"));
        Assert.Same(Get<EntryPointCodeHandlings>("EntryPointCodeHandlings"), EntryPointCodeHandlings.instance);
        // Leaving without a code closes the box, brings back the HUD and leaves the exit barrier
        // down.
        Play("send PlayerCarNew OnTriggerExit barrier_anim1");
        Assert.True(!Active("codeVerificationBox") && Active("HUD"));
        Assert.Equal("BarrierDown", Controller("barrierExit"));

        Play("send PlayerCarNew OnTriggerEnter barrier_anim1");
        // Four separate sends, one per digit of the wrong code.
        foreach (char digit in "0000") Play("send EntryPointCodeHandlings buttonClicked " + digit);
        Play("wait 0.9");
        // At 0.9 s the wrong code is still shown; by 2.1 s it has been cleared.
        Assert.Equal("0000", Get<Text>("Text_Entered").text);
        Play("wait 1.2");
        Assert.Equal("", Get<Text>("Text_Entered").text);
        // Asking for the code prints an ad call and shows a hint holding the level-2 code.
        Assert.Contains("ShowUnityApplovinAdmob", Play("send EntryPointCodeHandlings getCode"));
        Assert.True(Active("codeHint"));
        Assert.Equal(Car.code[2], Get<Text>("hinttext").text);

        foreach (char digit in Car.code[2]) Play("send EntryPointCodeHandlings buttonClicked " + digit);
        // Within 0.6 s of the last right digit the barrier is up, the box is gone and the car is
        // back under control.
        Play("wait 0.6");
        Assert.Equal("BarrierUp", Controller("barrierExit"));
        Assert.True(!Active("codeVerificationBox") && Active("HUD") && Car.Control);
        // Leaving and re-entering after success keeps the barrier up and does not bring the box
        // back, so the exit opens only once.
        Play("send PlayerCarNew OnTriggerExit barrier_anim1", "send PlayerCarNew OnTriggerEnter barrier_anim1");
        Assert.Equal("BarrierUp", Controller("barrierExit"));
        Assert.False(Active("codeVerificationBox"));
    }

    [Fact]
    public void BayFillsTheLoadingSliderThenShowsTheLoadingCameraAndTheMissile()
    {
        // Level 4 is chosen, which shows in the after-loading camera's controller name.
        Load("GamePlay", 4);
        Play("wait 0.1", "send GameController AllFuntions skip", "send PlayerCarNew OnTriggerEnter parking", "wait 0.5");
        // The bay fill is checked at two points: 60 on the slider and its label at 0.5 s, and 100
        // by 0.85 s.
        Assert.Equal(60, Get<Slider>("slider_forLoading").value);
        Assert.Equal("60", Car.loading_show.text);
        Play("wait 0.35");
        Assert.Equal("100", Car.loading_show.text);
        // When full, the slider and HUD give way to the after-loading camera and the car is made
        // kinematic.
        Assert.True(Active("afterLoadingCam") && !Active("HUD") && !Active("slider_forLoading"));
        Assert.Equal("AfterLoadingLevel4", Controller("afterLoadingCam"));
        Assert.True(Car.GetComponent<Rigidbody>().isKinematic);
        // The description panel is still hidden 2 s after the fill and is shown by 2.2 s.
        Play("wait 2");
        Assert.False(Active("desPanel"));
        Play("wait 0.2");
        Assert.True(Active("desPanel"));

        // Hitting the loading trigger disables its collider so it fires once, and shows the effect
        // panel with the missile.
        Play("send PlayerCarNew OnTriggerEnter loadingmiss", "wait 2");
        Assert.False(Get<BoxCollider>("loadingmiss").enabled);
        Assert.True(Active("panel_effect") && Active("missile_Obj"));
        Play("wait 0.2");
        // By 2.2 s the effect panel is gone and only the first missile base is shown.
        Assert.True(!Active("panel_effect") && Active("MissileBase0") && !Active("MissileBase1"));
        // Skip moves on to aiming and closes the camera and description panel.
        Play("send HideAfterLoading skipbtn");
        Assert.True(Active("AimPanel") && !Active("afterLoadingCam") && !Active("desPanel"));
    }

    [Fact]
    public void LeavingTheBayEarlyStartsTheLoadingAgainFromZero()
    {
        Load("GamePlay");
        // Leaving the bay halfway through sets the slider back to 0 and shows neither the slider
        // nor the camera.
        Play("wait 0.1", "send PlayerCarNew OnTriggerEnter parking", "wait 0.5", "send PlayerCarNew OnTriggerExit parking");
        Assert.Equal(0, Get<Slider>("slider_forLoading").value);
        Assert.False(Active("slider_forLoading") || Active("afterLoadingCam"));
        // Re-entering reaches 60 again after 0.5 s, so the fill restarts from zero rather than
        // resuming.
        Play("send PlayerCarNew OnTriggerEnter parking", "wait 0.5");
        Assert.Equal(60, Get<Slider>("slider_forLoading").value);
    }

    [Fact]
    public void AimingPitchesTheMissileAndTargetSetLocksTheCarrier()
    {
        Load("GamePlay");
        // Holding up pitches the missile at 30 degrees a second: 1 s gives an x angle of 30, to
        // two places.
        Play("wait 0.1", "send PlayerCarNew btnUp_pointerDown", "wait 1");
        Assert.Equal(30, Car.missile_Obj.transform.localEulerAngles.x, 2);
        Assert.False(Active("targetSet_Btn"));
        // At 1.5 s held the value is 45; the target-set button's animator then runs and the up
        // button's animator stops.
        Play("wait 0.5", "send PlayerCarNew btnUp_pointerUp");
        Assert.Equal(45, Car.rotation_val);
        Assert.True(Get<Animator>("targetSet_Btn").enabled && !Get<Animator>("upBtn").enabled);
        // Holding down for 0.1 s at the same rate takes 3 degrees off, so 45 becomes 42.
        Play("send PlayerCarNew btnDown_pointerDown", "wait 0.1", "send PlayerCarNew btnDown_pointerUp");
        Assert.Equal(42, Car.rotation_val);
        Play("send PlayerCarNew btnUp_pointerDown", "wait 0.05", "send PlayerCarNew btnUp_pointerUp");
        Assert.True(Obj("targetSet_Btn").activeSelf);
        // Setting the target leaves only the fire button and turns off the car controller, so the
        // carrier stops driving.
        Play("send PlayerCarNew functionsAll targetset");
        Assert.True(Obj("fireBtn").activeSelf && !Obj("targetSet_Btn").activeSelf && !Obj("upBtn").activeSelf && !Obj("downBtn").activeSelf);
        Assert.False(Car.GetComponent<RCC_CarControllerV3>().enabled);
    }

    [Fact]
    public void FiringRunsTheLaunchToTheWinPanelAndUnlocksTheNextLevel()
    {
        // Level 3 is chosen; winning stores 4 in LevelsUnlock, one past it.
        Load("GamePlay", 3);
        Play("wait 0.1", "send GameController AllFuntions skip", "send PlayerCarNew functionsAll shootbtn", "wait 1.5");
        // The missile's mover is still off 1.5 s after the shot and is on by 1.65 s, along with
        // its damage, collider and a particle rate of 40.
        Assert.False(Get<MoverMissile>("Missile").enabled);
        Play("wait 0.15");
        Assert.Equal(40, Car.ps.rateOverTime);
        Assert.True(Get<MoverMissile>("Missile").enabled && Get<Damage>("Missile").enabled && Get<CapsuleCollider>("Missile").enabled);
        Play("wait 9");
        // About 10.6 s after firing, one of the after-effect cameras is on.
        Assert.True(Active("camera_afterEffects_0") || Active("camera_afterEffects_1"));
        Assert.Contains("AdsManager.ShowUnityApplovinAdmob()", Play("wait 15"));
        Assert.True(Active("WinPanel") && Active("winCam") && !Active("MapMini"));
        // On the win panel, no object whose name starts with "camera_" is active itself.
        Assert.DoesNotContain(Host.Objects, o => o.name.StartsWith("camera_") && o.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlock"));
        // The win panel freezes play with the same 0.0001 time scale as pause.
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void EnemyTurnsToTheCarrierInItsZoneAndDiesWhenRunOver()
    {
        Load("GamePlay");
        var enemy = Obj("MuzzleOnOff");
        // Entering the enemy's zone alerts it; the direction to the carrier is taken once, just
        // after entry.
        Play("wait 0.1", "send PlayerCarNew OnTriggerEnter enemyFire");
        var toCarrier = (Car.transform.position - enemy.transform.position).normalized;
        float before = Vector3.Dot(enemy.transform.forward, toCarrier);
        Play("wait 0.2");
        // Within 0.2 s the enemy's facing has turned by more than 0.5 in dot product toward the
        // carrier, and it walks back while shooting.
        Assert.True(Vector3.Dot(enemy.transform.forward, toCarrier) > before + 0.5f);
        Assert.True(Get<Animator>("MuzzleOnOff").bools["IsWalkBwd"] && Get<Animator>("MuzzleOnOff").bools["IsShoot"]);
        Play("send MuzzleOnOff MuzzleFlashOn");
        Assert.True(Active("muzzleFlash"));
        // Leaving the zone stops the shooting and turns the enemy back to face world +z, to three
        // places.
        Play("send MuzzleOnOff MuzzleFlashOff", "send PlayerCarNew OnTriggerExit enemyFire");
        Assert.False(Active("muzzleFlash") || Get<Animator>("MuzzleOnOff").bools["IsShoot"]);
        Assert.Equal(1, enemy.transform.forward.z, 3);

        // Being run over by the car kills the enemy: its death flag is set, its animator keeps
        // running, and its controller, script and the alert flag go off.
        Play("send PlayerCarNew OnTriggerEnter enemyFire", "send MuzzleOnOff OnCollisionEnter PlayerCarNew");
        Assert.True(Get<Animator>("MuzzleOnOff").bools["isDead"] && Get<Animator>("MuzzleOnOff").enabled);
        Assert.False(Get<CharacterController>("MuzzleOnOff").enabled || Get<MuzzleOnOff>("MuzzleOnOff").enabled || PlayerCarNew.isEnemyAlert);
        // The animator is switched off once 2.1 s have passed since death.
        Play("wait 2.1");
        Assert.False(Get<Animator>("MuzzleOnOff").enabled);
    }

    [Fact]
    public void HitsCostHealthAndAHitAtZeroFailsTheLevel()
    {
        Load("GamePlay");
        // A muzzle hit costs 2 and a hurdle 5, so the bar goes 98, then 93.
        Play("wait 0.1", "send GameController AllFuntions skip", "send PlayerCarNew OnParticleCollision MuzzleOnOff");
        Assert.Equal(98, Get<Slider>("healthBar").value);
        Play("send PlayerCarNew OnCollisionEnter hurdles");
        Assert.Equal(93, Get<Slider>("healthBar").value);
        // Setting the bar to 2 directly; one muzzle hit then takes it to 0 without failing.
        Get<Slider>("healthBar").value = 2;
        Play("send PlayerCarNew OnParticleCollision MuzzleOnOff", "wait 0.05");
        Assert.Equal(0, Get<Slider>("healthBar").value);
        Assert.False(Active("FailPanel"));
        // Only a hit taken at 0 fails the level, printing an ad call and showing the fail panel.
        Assert.Contains("AdsManager.showapplovinUNity()", Play("send PlayerCarNew OnCollisionEnter hurdles", "wait 0.05"));
        Assert.True(Active("FailPanel") && !Active("HUD") && !Active("MapMini"));
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void TheBlastReleasesOnlyTheChosenLevelsParts()
    {
        // Every level is checked against all of them: only TargetPart with that level's number
        // gets gravity and an enabled collider after the blast.
        for (int level = 0; level < Scenes.LevelCount; level++)
        {
            Load("GamePlay", level);
            Play("wait 0.05", "send ExplosionYaBlast OnTriggerEnter explosionEffects", "wait 0.05");
            Assert.True(Active("BlastEffect(Clone)"));
            var parts = Enumerable.Range(0, Scenes.LevelCount).Select(i => Obj("TargetPart" + i));
            // Equal on the two bool sequences compares them element by element, so any part's
            // state being wrong fails.
            Assert.Equal(Enumerable.Range(0, Scenes.LevelCount).Select(i => i == level), parts.Select(p => p.GetComponent<Rigidbody>().useGravity));
            Assert.Equal(Enumerable.Range(0, Scenes.LevelCount).Select(i => i == level), parts.Select(p => p.GetComponent<Collider>().enabled));
        }
    }

    [Fact]
    public void SmallBehavioursSpinDestroyHideAndRecordTheirStart()
    {
        Load("GamePlay");
        float loaded = Time.time;
        Play("wait 0.5");
        // After 0.5 s the blades have turned 140 degrees about y, to one place, so they spin at
        // 280 degrees a second.
        Assert.Equal(140, Obj("rotateBlades").transform.localEulerAngles.y, 1);
        // startTime is a private instance field, so it is read through reflection.
        var start = typeof(camSlerpCheck).GetField("startTime", BindingFlags.Instance | BindingFlags.NonPublic);
        // It equals the load time plus 1/60 s, to four places.
        Assert.Equal(loaded + 1 / 60f, (float)start.GetValue(Get<camSlerpCheck>("camSlerpCheck")), 4);
        // The rocket trigger destroys the object that hits it, so Fire is no longer listed.
        Play("send rockettrigger OnCollisionEnter Fire", "wait 0.05");
        Assert.DoesNotContain(Host.Objects, o => o.name == "Fire");
        // SetFalse hides its object and turns off its animator; setactiveFalse hides its own
        // object.
        Play("send activefalse SetFalse", "send setActiveFalse setactiveFalse");
        Assert.False(Active("activefalse") || Get<Animator>("activefalse").enabled || Active("setActiveFalse"));
    }
}
