/*
 * Starts the ad SDKs once per run and offers one-line wrappers that UI buttons can call to show,
 * hide or request ads through AdsManager. Awake also restores normal time scale, undoing the
 * near-zero scale PlayerCarNew leaves on win or fail.
 */
using UnityEngine;

public class adInitialize : MonoBehaviour
{
    [SerializeField]
    private string BannerId;
    [SerializeField]
    private string InterstitialId;
    [SerializeField]
    private string unityid;
    [SerializeField]
    private string heyzappid;
    [SerializeField]
    private string admobRewardedVideo;
    [SerializeField]
    private string ApplovinSDK_Key;
    public string smallNativeID, mediumNativeID, largeNativeID;
    public GoogleMobileAds.Api.AdPosition smallNativePosition, mediumNativePosition, largeNativePosition;
    public int smallheight = 80, smallwidth = 280, mediumheight = 132, mediumwidth = 280, largeheight = 250, largewidth = 280;

    /// <summary>
    /// Static, so it survives scene loads: only the first Awake in the process initializes the
    /// SDKs, and later scenes skip straight past.
    /// </summary>
    public static bool initializeOnce = true;

    void Awake()
    {
        // Runs on every Awake, before the once-only guard, so each scene containing this component
        // starts unfrozen.
        Time.timeScale = 1;
        if (initializeOnce)
        {
            initializeOnce = false;
			// The SDK key is set before InitializeSdk, so initialization uses the serialized key.
			AppLovin.SetSdkKey(ApplovinSDK_Key);
            AppLovin.InitializeSdk();
			AdsManager.BannerAtLeft = true;
			
			// Each network receives its serialized ID here. Later wrappers such as
			// showAdmobInterstitial rely on this setup having run earlier in the process.
			AdsManager.Instance.initAdmobBanner (BannerId);
			AdsManager.Instance.initAdmobInterstitial (InterstitialId);
			AdsManager.Instance.InitUnityadd (unityid);
			AdsManager.Instance.InitHeyzap (heyzappid);
        }
    }

    public void hideInterstitial()
    {
        AdsManager.Instance.HideAdmobInterstitial();
    }
    public void requestAdmobRewarded()
    {
		// Passes the serialized rewarded ID; showAdmobRewarded only asks AdsManager to show a
		// video.
		AdsManager.Instance.RequestRewardBasedVideo(admobRewardedVideo);
    }
    public void showAdmobRewarded()
    {
        AdsManager.Instance.ShowRewardBasedVideo();
    }
    public void showSmallNativeAd()
    {
        AdsManager.Instance.showNativeAds("small");
    }
    public void showmediumNativeAd()
    {
        AdsManager.Instance.showNativeAds("medium");
    }
    public void showlargeNativeAd()
    {
        AdsManager.Instance.showNativeAds("large");
    }
    public void showAdmobBanner()
    {
        AdsManager.Instance.showBanner();
    }
    public void hideSmallNativeAd()
    {
        AdsManager.Instance.hideSmallNativeAd();
    }
    public void hideMediumNativeAd()
    {
        AdsManager.Instance.hideMediumNativeAd();
    }
    public void hideLargeNativeAd()
    {
        AdsManager.Instance.hideLargeNativeAd();
        print("hide large native ad");
    }
    public void hideAdmobBanner()
    {
        AdsManager.Instance.hideBanner();
    }
    public void showAdmobInterstitial()
    {
        AdsManager.Instance.ShowInterstitail();
    }
    public void showUnityAD()
    {
        AdsManager.Instance.ShowUnityADS();
    }
    public void showHeyzap()
    {
        AdsManager.Instance.heyzapShow();
    }
    public void showTestSuite()
    {
        AdsManager.Instance.showTestSuite();
    }
}
