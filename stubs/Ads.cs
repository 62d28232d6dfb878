// Stand-in for the ad networks (AdMob, Unity Ads, Heyzap, AppLovin) behind AdsManager: each call
// is logged with its name and argument, and no ad is shown.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public static bool BannerAtLeft;

    static void Log(string call, string argument = "") => Debug.Log($"AdsManager.{call}({argument})");

    public void initAdmobBanner(string id) => Log(nameof(initAdmobBanner), id);
    public void initAdmobInterstitial(string id) => Log(nameof(initAdmobInterstitial), id);
    public void InitUnityadd(string id) => Log(nameof(InitUnityadd), id);
    public void InitHeyzap(string id) => Log(nameof(InitHeyzap), id);
    public void showBanner() => Log(nameof(showBanner));
    public void hideBanner() => Log(nameof(hideBanner));
    public void ShowInterstitail() => Log(nameof(ShowInterstitail));
    public void HideAdmobInterstitial() => Log(nameof(HideAdmobInterstitial));
    public void RequestRewardBasedVideo(string id) => Log(nameof(RequestRewardBasedVideo), id);
    public void ShowRewardBasedVideo() => Log(nameof(ShowRewardBasedVideo));
    public void showNativeAds(string size) => Log(nameof(showNativeAds), size);
    public void hideSmallNativeAd() => Log(nameof(hideSmallNativeAd));
    public void hideMediumNativeAd() => Log(nameof(hideMediumNativeAd));
    public void hideLargeNativeAd() => Log(nameof(hideLargeNativeAd));
    public void ShowUnityADS() => Log(nameof(ShowUnityADS));
    public void heyzapShow() => Log(nameof(heyzapShow));
    public void showTestSuite() => Log(nameof(showTestSuite));
    public void showHeyzapUnity() => Log(nameof(showHeyzapUnity));
    public void ShowUnityApplovinAdmob() => Log(nameof(ShowUnityApplovinAdmob));
    public void showUnityAdmob() => Log(nameof(showUnityAdmob));
    public void showAdmobUNity() => Log(nameof(showAdmobUNity));
    public void showapplovinUNity() => Log(nameof(showapplovinUNity));
}

public static class AppLovin
{
    public static void SetSdkKey(string key) => Debug.Log($"AppLovin.SetSdkKey({key})");
    public static void InitializeSdk() => Debug.Log("AppLovin.InitializeSdk()");
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Has no members here, while the Google Mobile Ads plugin's AdPosition names places such as
    /// Top and Bottom.
    /// </summary>
    public enum AdPosition { }
}

namespace UnityEngine.Advertisements
{
    // The namespace alone, which the keypad script imports.
    internal static class Advertisement { }
}
