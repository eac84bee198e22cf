/*
 * Controls StartApp ads: a bottom banner and a full-page interstitial that is kept preloaded.
 * Start initializes the wrapper, shows the banner and loads the first interstitial. Showing an ad,
 * a failed load and a hidden ad each request the next full-page load.
 */
using UnityEngine;

public class Ads_StartApp : MonoBehaviour {
    public SImpanData simpanData;

    public Ads_AdColony ac;
    public Ads_TapJoy tj;
    public Ads_NativeX nx;
    // Use this for initialization
    void Start()
    {
        StartApp.StartAppWrapper.init();
        showBanner();
        StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.FULLPAGE);
    }

    public void showBanner()
    {
        // Adds a banner to the bottom screen. 
        StartApp.StartAppWrapper.addBanner(
            StartApp.StartAppWrapper.BannerType.AUTOMATIC,
            StartApp.StartAppWrapper.BannerPosition.BOTTOM);

        // Records "hz" as the player's banner-ads choice each time the banner is added.
        simpanData.SetPlayerBannerAds("hz");
    }
    public void hideBanner()
    {
        StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
    }

    public void showInterstitial()
    {
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.FULLPAGE);
    }

    public void onReceiveAd()
    {
    }

    public void onFailedToReceiveAd()
    {
        StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.FULLPAGE);
    }

    public void adHidden()
    {
        StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.FULLPAGE);
    }

    public void adDisplayed()
    {
    }

    public void adClicked()
    {
    }
}
