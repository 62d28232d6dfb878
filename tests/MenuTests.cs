/*
 * Covers the Loading and MainMenu scenes: the loading bar and the level it opens, the menu's
 * numbered buttons and what each one shows or stores, the level buttons' unlock state, sound,
 * links, and the ad calls the buttons reach. Each test starts with Load, then drives the scene
 * with Play and checks active objects, build indices, PlayerPrefs and the lines Play prints.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void LoadingFillsItsSliderThenOpensTheMenuAndSetsUpAdsOnce()
    {
        Load("GamePlay");
        // The flag is set before Loading starts; with it set, the whole log must hold exactly one
        // banner setup line.
        adInitialize.initializeOnce = true;
        // A paused time scale is set first to show that Loading sets it back to 1 within 0.01 s.
        Time.timeScale = 0.0001f;
        Application.LoadLevel("Loading");
        string log = Play("wait 0.01");
        Assert.Equal(1, Time.timeScale);
        log += Play("wait 1");
        // About 1.01 s in, the bar stands at 0.48, to three places; by 2.21 s the menu at index 1
        // has loaded.
        Assert.Equal(0.48f, Get<Slider>("loading_slider").value, 3);
        log += Play("wait 1.2");
        Assert.Equal(1, Application.loadedLevel);
        // Single with a predicate fails unless exactly one line matches.
        Assert.Single(log.Split('\n'), l => l.StartsWith("AdsManager.initAdmobBanner"));
        Assert.Contains("AppLovin.InitializeSdk()", log);
    }

    [Fact]
    public void LoadingFallsBackToTheStaticLevelNameWhenItsOwnIsEmpty()
    {
        Load("Loading");
        // With its own level name empty, the loader opens the static name instead, reaching
        // GamePlay at index 2 within 2.2 s.
        Get<start_loading>("start_loading").loading_levelName = string.Empty;
        start_loading.loading_levelValue = "GamePlay";
        Play("wait 2.2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MenuButtonsOpenTheirPanelsAndQuitAsksFirst()
    {
        Load("MainMenu");
        // AllFunctions picks its action by number: 1 opens level select with an ad call and 2
        // returns to the main panel.
        Assert.Contains("showAdmobUNity", Play("wait 0.1", "send MainMenu AllFunctions 1"));
        Assert.True(Active("LevelSelectPanel"));
        Play("send MainMenu AllFunctions 2");
        Assert.True(Active("MainPanel") && !Active("LevelSelectPanel"));
        // 6 opens the quit panel and 8 closes it, each printing an ad call; Host.quit is set only
        // by 7 after 6.
        Assert.Contains("showHeyzapUnity", Play("send MainMenu AllFunctions 6"));
        Assert.True(Active("QuitPanel") && !Active("MainPanel"));
        Assert.Contains("ShowInterstitail", Play("send MainMenu AllFunctions 8"));
        Assert.True(Active("MainPanel") && !Active("QuitPanel"));
        Play("send MainMenu AllFunctions 6", "send MainMenu AllFunctions 7");
        Assert.True(Host.quit);
    }

    [Fact]
    public void LevelButtonsUpToTheUnlockedLevelAreInteractable()
    {
        Load("MainMenu");
        // Set after Load, which clears PlayerPrefs, and before the first wait: with 3 stored,
        // Level1 to Level4 are interactable and Level5 and Level20 are not.
        PlayerPrefs.SetInt("LevelsUnlock", 3);
        Play("wait 0.1");
        Assert.Equal(new[] { true, true, true, true, false }, Enumerable.Range(1, 5).Select(i => Get<Button>("Level" + i).interactable));
        Assert.False(Get<Button>("Level20").interactable);
    }

    [Fact]
    public void ChoosingALevelShowsTheLoadingPanelThenOpensThatLevel()
    {
        Load("MainMenu");
        // Choosing level 3 shows the loading panel and starts its animation.
        Play("wait 0.1", "send MainMenu levels_selection 3");
        Assert.True(Active("LoadingPanel") && Get<Animator>("loadinganim").enabled);
        // At 2.4 s the menu is still loaded; by 2.6 s GamePlay has opened with Level3 on.
        Play("wait 2.4");
        Assert.Equal(1, Application.loadedLevel);
        Play("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Active("Level3"));
    }

    [Fact]
    public void SoundOffPausesAudioAndSoundOnBringsItBack()
    {
        Load("MainMenu");
        // 10 pauses audio and swaps the sound icons; 9 undoes both.
        Play("send MainMenu AllFunctions 10", "wait 0.05");
        Assert.True(AudioListener.pause);
        Assert.True(Active("SoundOff") && !Active("SoundOn"));
        Play("send MainMenu AllFunctions 9", "wait 0.05");
        Assert.False(AudioListener.pause);
        Assert.True(Active("SoundOn") && !Active("SoundOff"));
        // 12 stores 2 under "music" and 11 stores 1.
        Play("send MainMenu AllFunctions 12");
        Assert.Equal(2, PlayerPrefs.GetInt("music"));
        Play("send MainMenu AllFunctions 11");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
    }

    [Fact]
    public void RateAndLikeOpenTheirLinksAndTheSlideButtonsAnimateThePanel()
    {
        Load("MainMenu");
        // 5 prints an OpenURL call for a Play Store page, and 3 prints an OpenURL call as well.
        Assert.Contains("OpenURL(\"https://play.google.com/store/apps/details?id=", Play("send MainMenu AllFunctions 5"));
        Assert.Contains("OpenURL(\"\")", Play("send MainMenu AllFunctions 3"));
        // 13 and 14 set the slide panel's controller to SlideBack and SlideForward, after 1 has
        // opened level select.
        Play("send MainMenu AllFunctions 1", "send MainMenu AllFunctions 13");
        Assert.Equal("SlideBack", Controller("slidePanel"));
        Play("send MainMenu AllFunctions 14");
        Assert.Equal("SlideForward", Controller("slidePanel"));
    }

    [Fact]
    public void AdButtonsReachTheAdManager()
    {
        Load("MainMenu");
        // Each pair holds an adInitialize method and the text of the AdsManager call it must
        // print.
        var calls = new[] {
            ("showAdmobBanner", "showBanner()"), ("hideAdmobBanner", "hideBanner()"),
            ("showAdmobInterstitial", "ShowInterstitail()"), ("hideInterstitial", "HideAdmobInterstitial()"),
            ("requestAdmobRewarded", "RequestRewardBasedVideo(admobRewardedVideo-placeholder)"), ("showAdmobRewarded", "ShowRewardBasedVideo()"),
            ("showSmallNativeAd", "showNativeAds(small)"), ("showmediumNativeAd", "showNativeAds(medium)"), ("showlargeNativeAd", "showNativeAds(large)"),
            ("hideSmallNativeAd", "hideSmallNativeAd()"), ("hideMediumNativeAd", "hideMediumNativeAd()"), ("hideLargeNativeAd", "hideLargeNativeAd()"),
            ("showUnityAD", "ShowUnityADS()"), ("showHeyzap", "heyzapShow()"), ("showTestSuite", "showTestSuite()") };
        // Each method is sent on its own, so every call text must show up in that send's output.
        foreach (var (button, call) in calls)
            Assert.Contains("AdsManager." + call, Play("send adInitialize " + button));
    }
}
