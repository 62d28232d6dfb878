/*
 * Checks game rules by loading the GamePlay scene through the Game helpers, driving it with
 * scripted Play commands and asserting on active objects and saved prefs. Launch starts a level
 * and sends skip and shoot messages, and each test then waits a fixed number of seconds before
 * checking end cameras, the target button or the unlock count.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests
{
    // The end camera set of each level, as the launch cinematic picks it.
    static readonly string[] cameraSet = {
        "camera_last", "camera_last1", "camera_last2", "camera_last3", "camera_last4", "camera_last5", "camera_last1",
        "camera_last3", "camera_last9", "camera_last5", "camera_last11", "camera_last12", "camera_last13", "camera_last14",
        "camera_last1", "camera_last16", "camera_last11", "camera_last18", "camera_last16", "camera_last18" };

    /// <summary>
    /// Only active objects count, so an empty result means every end camera is off again.
    /// </summary>
    static GameObject[] EndCamerasOn() => Host.Objects.Where(o => o.name.StartsWith("camera_last") && o.activeSelf).ToArray();

    static void Launch(int level)
    {
        Load("GamePlay", level);
        Play("wait 0.1", "send GameController AllFuntions skip", "send PlayerCarNew functionsAll shootbtn");
    }

    // Twice over, so that a camera drawn again at random for the switch-off is all but sure to be caught.
    [Fact]
    public void EachLaunchSwitchesOnOneCameraOfItsLevelsSetAndSwitchesThatOneOff()
    {
        for (int run = 0; run < 2; run++)
            for (int level = 0; level < Scenes.LevelCount; level++)
            {
                Launch(level);
                Play("wait 15");
                var on = Assert.Single(EndCamerasOn());
                // The trailing underscore keeps camera_last1 from also matching camera_last11 or
                // camera_last16.
                Assert.StartsWith(cameraSet[level] + "_", on.name);
                if (level == 17 || level == 19) Assert.EndsWith("_0", on.name);
                Play("wait 6");
                Assert.Empty(EndCamerasOn());
                Assert.True(Active("winCam"));
            }
    }

    [Fact]
    public void TargetSetShowsOnlyStrictlyBetween43And47Degrees()
    {
        Load("GamePlay");
        var shown = Enumerable.Range(0, 100).Select(_ =>
        {
            // Each of the 100 taps records the rotation and whether targetSet_Btn is visible, so
            // the expected list requires 0.5-degree steps, with each shown angle appearing exactly
            // once.
            Play("send PlayerCarNew btnUp_pointerDown", "wait 0.01", "send PlayerCarNew btnUp_pointerUp");
            return (PlayerCarNew.instance.rotation_val, Obj("targetSet_Btn").activeSelf);
        }).Where(s => s.activeSelf).Select(s => s.rotation_val);
        Assert.Equal(new[] { 43.5f, 44, 44.5f, 45, 45.5f, 46, 46.5f }, shown.ToArray());
    }

    [Fact]
    public void WinningAnEarlierLevelKeepsTheFurtherUnlock()
    {
        Launch(3);
        // The unlock is set above the level being won, so the assertion checks that winning never
        // lowers it.
        PlayerPrefs.SetInt("LevelsUnlock", 10);
        Play("wait 25");
        Assert.True(Active("WinPanel"));
        Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlock"));
    }
}
