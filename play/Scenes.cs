// The host's part of the scenes: the objects of Loading, MainMenu and GamePlay built in code and
// wired as the scripts expect, for all 20 levels. Animation controllers and art are blank placeholders.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

/// <summary>
/// The build methods run while Host.LoadScene holds its loading flag, so no Awake runs until the
/// whole scene exists and every reference below is wired.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// LevelCount sizes every per-level list here: the menu's buttons, level objects, spawn points,
    /// camera controllers, briefings, codes, after-effects markers and target parts.
    /// </summary>
    public const int LevelCount = 20;

    /// <summary>
    /// Registration order is the build order: Loading is 0, MainMenu 1 and GamePlay 2, and a name
    /// given to Application.LoadLevel must match one of these strings.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Loading", Loading);
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// A null tag leaves the default Untagged.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        if (tag != null) gameObject.tag = tag;
        return gameObject;
    }

    /// <summary>
    /// A controller is only a named object; show prints its name on an Animator.
    /// </summary>
    static RuntimeAnimatorController Controller(string name) => new RuntimeAnimatorController { name = name };

    /// <summary>
    /// The Animator starts without a controller.
    /// </summary>
    static GameObject Animated(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var gameObject = Obj(name, parent, active, tag);
        gameObject.AddComponent<Animator>();
        return gameObject;
    }

    /// <summary>
    /// maxValue is set before any value, because the slider clamps value into minValue..maxValue:
    /// with the default maximum of 1, the health bar's 100 would become 1.
    /// </summary>
    static Slider NewSlider(string name, GameObject parent, float max, bool active = true)
    {
        var slider = Obj(name, parent, active).AddComponent<Slider>();
        slider.maxValue = max;
        return slider;
    }

    static Text NewText(string name, GameObject parent, string text = "")
    {
        var component = Obj(name, parent).AddComponent<Text>();
        component.text = text;
        return component;
    }

    // A marker object placed at the given position.
    static GameObject Marker(string name, GameObject parent, float x, float z, bool active = true)
    {
        var gameObject = Obj(name, parent, active);
        // x and z are local to the parent, and y stays 0.
        gameObject.transform.localPosition = new Vector3(x, 0, z);
        return gameObject;
    }

    static GameObject Zone(string tag, float x, float z)
    {
        // The zone has no parent and carries its tag as both name and tag, with a BoxCollider so a
        // Collider or Collision the host builds from it has one to hand over.
        var zone = Marker(tag, null, x, z);
        zone.tag = tag;
        zone.AddComponent<BoxCollider>();
        return zone;
    }

    /// <summary>
    /// Reflection reaches private fields too; a name the type lacks leaves GetField null and the
    /// call throws.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    static void AdInitialize()
    {
        // Each listed id field gets its own name plus -placeholder, so BannerId becomes
        // "BannerId-placeholder"; Loading and MainMenu each build their own adInitialize.
        var ads = Obj("adInitialize").AddComponent<adInitialize>();
        foreach (var id in new[] { "BannerId", "InterstitialId", "unityid", "heyzappid", "admobRewardedVideo", "ApplovinSDK_Key" })
            Set(ads, id, id + "-placeholder");
    }

    static void Loading()
    {
        var loading = Obj("start_loading").AddComponent<start_loading>();
        // Names the scene registered second, MainMenu.
        loading.loading_levelName = "MainMenu";
        loading.loading_slider = NewSlider("loading_slider", loading.gameObject, 1);
        AdInitialize();
    }

    static void MainMenu()
    {
        var menu = Obj("MainMenu").AddComponent<MainMenu>();
        // Panel order is MainPanel, LevelSelectPanel, QuitPanel, LoadingPanel, and only the first
        // starts active; the indexes panels[0], [1] and [3] below rely on it.
        menu.panels = new[] { Obj("MainPanel", menu.gameObject), Obj("LevelSelectPanel", menu.gameObject, false),
            Obj("QuitPanel", menu.gameObject, false), Obj("LoadingPanel", menu.gameObject, false) };
        // Each pair lists the On object first, active, and the Off object second, inactive.
        menu.sound = new[] { Obj("SoundOn", menu.panels[0]), Obj("SoundOff", menu.panels[0], false) };
        menu.music = new[] { Obj("MusicOn", menu.panels[0]), Obj("MusicOff", menu.panels[0], false) };
        menu.levelsAllForUnlock = Obj("levelsAllForUnlock", menu.panels[1]);
        menu.levelsAll = Enumerable.Range(1, LevelCount).Select(i => Obj("Level" + i, menu.levelsAllForUnlock).AddComponent<Button>()).ToArray();
        // The buttons are named Level1 to Level20 and all start not interactable.
        foreach (var button in menu.levelsAll) button.interactable = false;
        menu.loadinganim = Animated("loadinganim", menu.panels[3]);
        // SlideBack is index 0 and SlideForward index 1.
        menu.slidingAnimations = new[] { Controller("SlideBack"), Controller("SlideForward") };
        Animated("slidePanel", menu.panels[1]);
        AdInitialize();
    }

    static void GamePlay()
    {
        var game = Obj("GameController").AddComponent<GameController>();
        var canvas = Obj("Canvas");
        var hud = Obj("HUD", canvas);
        var aim = Obj("AimPanel", canvas, false);
        // Panel order is HUD, AimPanel, PausePanel, WinPanel, FailPanel; only HUD starts active,
        // and hud and aim are the objects the buttons and sliders below hang under.
        game.panels = new[] { hud, aim, Obj("PausePanel", canvas, false), Obj("WinPanel", canvas, false), Obj("FailPanel", canvas, false) };
        game.upBtn = Animated("upBtn", aim);
        game.downBtn = Animated("downBtn", aim);
        game.fireBtn = Animated("fireBtn", aim, false);
        game.targetSet_Btn = Animated("targetSet_Btn", aim, false);
        game.panel_effect = Animated("panel_effect", canvas, false);
        // A 0 to 100 slider kept inactive; its GameObject is stored, not the Slider.
        game.slider_forLoading = NewSlider("slider_forLoading", hud, 100, false).gameObject;
        game.healthBar = NewSlider("healthBar", hud, 100);
        game.healthBar.value = 100;
        game.MapMini = Obj("MapMini", canvas);
        game.rccmainCamera = Obj("rccmainCamera");
        game.Levels_All = Obj("Levels_All");
        game.vehicles_Pos = Obj("vehicles_Pos");
        game.enemies_targets = Obj("enemies_targets");
        game.CameraStartAnimations = new RuntimeAnimatorController[LevelCount];
        var level = new GameObject[LevelCount];
        // Per-level objects are numbered from 0 (Level0 to Level19), unlike the menu's buttons
        // Level1 to Level20; spawn points lie 100 apart along z, so SpawnPoint3 is at z 300, and
        // all start inactive.
        for (int i = 0; i < LevelCount; i++)
        {
            level[i] = Obj("Level" + i, game.Levels_All, false);
            Marker("SpawnPoint" + i, game.vehicles_Pos, 0, i * 100, false);
            Obj("Enemies" + i, game.enemies_targets, false);
            game.CameraStartAnimations[i] = Controller("CameraStartLevel" + i);
        }

        // The intro camera with the briefing and the tutorial in front of it.
        game.CameraStart = Animated("CameraStart");
        game.CameraStart.AddComponent<CameraHide>();
        var briefing = Obj("Typetext", game.CameraStart);
        briefing.AddComponent<Text>();
        var typetext = briefing.AddComponent<Typetext>();
        typetext.letterPause = 0.02f;
        // One briefing line per level, index 0 for Level 1.
        typetext.message = Enumerable.Range(1, LevelCount).Select(i => $"Level {i}: get the code, load the missile and bring the target down.").ToArray();
        typetext.SkipButton = Obj("SkipButton", briefing, false);
        var tutorial = Obj("TextScript", game.CameraStart).AddComponent<TextScript>();
        tutorial.text = "Load, aim, fire.";
        NewText("TutorialText", tutorial.gameObject);
        tutorial.button = Obj("GotItButton", tutorial.gameObject, false);

        // The carrier.
        var carrier = Obj("PlayerCarNew", null, true, "Player");
        // The carrier, tagged Player, is also the GameController's vehicle.
        game.vehicle = carrier;
        carrier.AddComponent<Rigidbody>();
        carrier.AddComponent<BoxCollider>();
        carrier.AddComponent<RCC_CarControllerV3>();
        var car = carrier.AddComponent<PlayerCarNew>();
        // One keypad code per level, 37 apart: level index 0 gets "2580", index 1 "2617" and index
        // 19 "3283".
        car.code = Enumerable.Range(0, LevelCount).Select(i => (2580 + 37 * i).ToString()).ToArray();
        car.missile_Obj = Obj("missile_Obj", carrier, false);
        car.missile_Obj_forShoot = Obj("missile_Obj_forShoot", carrier, false);
        var missile = Obj("Missile", car.missile_Obj_forShoot);
        // The missile sits under the inactive launch object with each of its parts switched off as
        // well.
        missile.AddComponent<MoverMissile>().enabled = false;
        missile.AddComponent<Damage>().enabled = false;
        missile.AddComponent<CapsuleCollider>().enabled = false;
        missile.AddComponent<AudioSource>().enabled = false;
        car.newCamera_whileMissileLaunch = Obj("newCamera_whileMissileLaunch", car.missile_Obj_forShoot);
        car.newCamera_whileMissileLaunch.AddComponent<Camera>();
        // Two inactive bases, index 0 and 1.
        car.afterLoadingMissile_Base = new[] { Obj("MissileBase0", carrier, false), Obj("MissileBase1", carrier, false) };
        car.ps = Obj("EngineSmoke", carrier).AddComponent<ParticleSystem>();
        // The car shares the GameController's aim buttons rather than making its own.
        car.up = game.upBtn;
        car.down = game.downBtn;

        car.cam_Car = Obj("cam_Car");
        car.cam_Car.AddComponent<Camera>();
        car.cam_Car.AddComponent<RCC_Camera>();
        car.cam_Car.AddComponent<LookatTarget>().enabled = false;
        car.camPos = Marker("camPos", carrier, 0, -5);
        car.shootCam_pos = Marker("shootCam_pos", carrier, 5, -5);
        // Every public PlayerCarNew field whose name starts with camera_last, and
        // camera_afterEffects, gets two inactive cameras named after it, such as
        // camera_afterEffects_0 and camera_afterEffects_1; each such field must accept a
        // GameObject array.
        foreach (var field in typeof(PlayerCarNew).GetFields().Where(f => f.Name.StartsWith("camera_last") || f.Name == "camera_afterEffects"))
            field.SetValue(car, Enumerable.Range(0, 2).Select(i => Cam($"{field.Name}_{i}")).ToArray());
        var afterEffects = Obj("afterEffectsPos", null, false);
        // One marker per level at x 50 and z i*100+50, halfway between spawn points, so level
        // index 2 gets z 250; the parent is inactive, so all of them are inactive in the
        // hierarchy.
        car.afterEffectsPos = Enumerable.Range(0, LevelCount).Select(i => Marker("AfterEffectsPos" + i, afterEffects, 50, i * 100 + 50)).ToArray();
        car.AfterLoadingAnim = Enumerable.Range(0, LevelCount).Select(i => Controller("AfterLoadingLevel" + i)).ToArray();
        car.afterLoadingCam = Animated("afterLoadingCam", null, false);
        car.winCam = Cam("winCam");
        // BarrierUp is index 0 and BarrierDown index 1.
        car.barrierUpDown = new[] { Controller("BarrierUp"), Controller("BarrierDown") };

        // The HUD's panels for the bay, the barriers and the keypad.
        car.loading_show = NewText("loading_show", hud, "0");
        car.minimapCanvas = Obj("minimapCanvas", canvas);
        var minimap = Obj("bl_MiniMap", car.minimapCanvas);
        minimap.AddComponent<bl_MiniMap>();
        Obj("MiniMapCamera", minimap).AddComponent<Camera>();
        // codePanel and codeVerificationBox start hidden on the canvas, with the keypad and its
        // hint inside the latter.
        car.codePanel = Obj("codePanel", canvas, false);
        car.mytext = NewText("mytext", car.codePanel);
        car.OkButton = Obj("OkButton", car.codePanel).AddComponent<Button>();
        car.codeVerificationBox = Obj("codeVerificationBox", canvas, false);
        var keypad = Obj("EntryPointCodeHandlings", car.codeVerificationBox).AddComponent<EntryPointCodeHandlings>();
        keypad.Text_Entered = NewText("Text_Entered", keypad.gameObject, "Enter code");
        keypad.codeHint = Obj("codeHint", keypad.gameObject, false);
        keypad.hinttext = NewText("hinttext", keypad.codeHint);
        car.desPanel = Obj("desPanel", canvas, false);
        Obj("HideAfterLoading", car.desPanel).AddComponent<HideAfterLoading>();

        // The way through the level: barriers, zones, the enemy and a hurdle.
        foreach (var tag in new[] { "barrierEntry", "barrierExit", "barrierLoad" }) Animated(tag, null, true, tag);
        // The zones line the route along z in this order: barrier_anim at 20, barrier_anim_load at
        // 40, parking at 50, loadingmiss at 55, barrier_anim1 at 70, then enemyFire at 90 and
        // hurdles at 95.
        Zone("barrier_anim", 0, 20);
        Zone("barrier_anim_load", 0, 40);
        Zone("parking", 0, 50);
        Zone("loadingmiss", 0, 55);
        Zone("barrier_anim1", 0, 70);
        // Zone returns the zone object, so the enemy becomes its child at the zone's own position.
        var enemy = Animated("MuzzleOnOff", Zone("enemyFire", 10, 90));
        enemy.AddComponent<CharacterController>();
        // muzzleFlash starts inactive under the enemy.
        enemy.AddComponent<MuzzleOnOff>().muzzleOnOff = Obj("muzzleFlash", enemy, false);
        Zone("hurdles", 0, 95);

        // The target: each level's parts wait without gravity or colliders for the blast.
        var target = Obj("ExplosionYaBlast").AddComponent<ExplosionYaBlast>();
        // Level index 0 fills allParts and allParts_col; any later index i uses the suffix
        // Level(i+1), so index 1 fills allPartsLevel2 and index 19 allPartsLevel20.
        for (int i = 0; i < LevelCount; i++)
        {
            var part = Obj("TargetPart" + i, level[i]);
            string suffix = i == 0 ? "" : "Level" + (i + 1);
            Set(target, "allParts" + suffix, new[] { part.AddComponent<Rigidbody>() });
            part.GetComponent<Rigidbody>().useGravity = false;
            Set(target, "allParts_col" + suffix, new Collider[] { part.AddComponent<BoxCollider>() });
            part.GetComponent<Collider>().enabled = false;
        }
        Zone("explosionEffects", 0, 200);
        // BlastEffect keeps its own active flag under an inactive Prefabs parent, so it stays out
        // of the running scene, yet a copy made by Instantiate has no parent and comes out active.
        car.showBlastEffects = Obj("BlastEffect", Obj("Prefabs", null, false));
        car.showBlastEffects.AddComponent<ParticleSystem>();

        // Small scenery behaviours.
        Obj("rotateBlades").AddComponent<rotateBlades>();
        Obj("rockettrigger").AddComponent<rockettrigger>();
        Zone("Fire", 5, 5);
        Animated("activefalse").AddComponent<activefalse>();
        Obj("setActiveFalse").AddComponent<setActiveFalse>();
        Obj("camSlerpCheck").AddComponent<camSlerpCheck>();
    }

    /// <summary>
    /// An inactive object with just a Camera, used for the cut cameras above.
    /// </summary>
    static GameObject Cam(string name)
    {
        var camera = Obj(name, null, false);
        camera.AddComponent<Camera>();
        return camera;
    }
}
