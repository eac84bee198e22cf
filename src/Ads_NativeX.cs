/*
 * Drives the NativeX plugin on Android for an offerwall on the PLAYERGENERATED placement and a
 * rewarded video on PAUSEMENU. Start initializes the plugin and fetches the offerwall. Plugin
 * events fetch it again after an initialization, an empty or failed fetch, or a dismissal. Pending
 * rewards are moved into the player's coins through getReward, including before each show. A
 * failed video show falls back to the AdColony module.
 */
using UnityEngine;
using System.Collections;
using NativeX.UnityPlugin;

public partial class Ads_NativeX : MonoBehaviour
{

    private const int APP_ID_iOS = 0;
    private const int APP_ID_Android = 0;

    public SImpanData simpanData;
    public GUIScriptOnly guiS;
    public Ads_StartApp sa;
    public Ads_AdColony ac;
    public Ads_TapJoy tj;
    public Ads_Supersonic ss;

    private double _totalRewards;
    private int poin;

    string PUB_USER_ID = string.Empty;
    private void OnGUI()
    {
    }
    void Start()
    {
        NativeXAndroid nativeXAndroid = new NativeXAndroid(APP_ID_Android, PUB_USER_ID);
        // No need to attempt interaction with NativeXiOS on Android
        NativeXPlugin.Initialize(nativeXAndroid, null);
        loadOfferwall();
    }

    public void loadOfferwall()
    {
        NativeXPlugin.FetchAd(NativeXAdPlacement.PLAYERGENERATED, null);
    }

    // CALL SHOW OFFERWALL HERE
    public void showOfferwall()
    {
        getReward();
        // A false result from ShowAd triggers a fetch so a later tap can succeed.
        if (!NativeXPlugin.ShowAd(NativeXAdPlacement.PLAYERGENERATED, false, null))
        {
            loadOfferwall();
        }
        else
        {
            guiS.ClosePilihOfferwall();
        }
    }

    public void loadRewardedVideo()
    {
        NativeXPlugin.FetchAd(NativeXAdPlacement.PAUSEMENU, null);
    }
    public void showRewardedVideo()
    {
        getReward();
        // Stores "ac" so the controller's next rewarded-video request goes to AdColony, whatever
        // happens below.
        simpanData.SetPlayerVideoAds("ac");
        if (!NativeXPlugin.ShowAd(NativeXAdPlacement.PAUSEMENU, false, null))
        {
            loadRewardedVideo();
            ac.showRewardedVideo();
        }
        else
        {
            // Passes 1 to SetPlayerActualDiamonds as soon as ShowAd returns true, before the video
            // has been watched.
            simpanData.SetPlayerActualDiamonds(1);
        }

    }

    // Event Handlers
    void OnEnable()
    {
        // OnEnable and OnDisable must stay paired so each handler is attached once while the
        // object is enabled; AdFetchFailed shares onNoAdAvailable with NoAdAvailable.
        NativeXHandler.e_balanceTransfered += e_balanceTransfered;
        NativeXHandler.e_adDismissed += onAdDismissed;
        NativeXPlugin.SDKInitialized += onSDKInitialized;
        NativeXPlugin.AdFetched += onAdFetched;
        NativeXPlugin.NoAdAvailable += onNoAdAvailable;
        NativeXPlugin.AdFetchFailed += onNoAdAvailable;
    }

    void OnDisable()
    {
        NativeXHandler.e_balanceTransfered -= e_balanceTransfered;
        NativeXHandler.e_adDismissed -= onAdDismissed;
        NativeXPlugin.SDKInitialized -= onSDKInitialized;
        NativeXPlugin.AdFetched -= onAdFetched;
        NativeXPlugin.NoAdAvailable -= onNoAdAvailable;
        NativeXPlugin.AdFetchFailed -= onNoAdAvailable;
    }

    void onSDKInitialized()
    {
        loadOfferwall();
      
    }

    void onAdFetched(string placementName)
    {
    }

    void onNoAdAvailable(string placementName)
    {
        // Placement names are compared with the enum's ToString text; only an empty offerwall
        // fetch is refetched here.
        if (placementName == NativeXAdPlacement.PLAYERGENERATED.ToString())
        {
            loadOfferwall();
        }
        else if (placementName == NativeXAdPlacement.PAUSEMENU.ToString())
        {
        }
    }

    void onAdDismissed(string placementName, bool converted)
    {
        // For PLAYERGENERATED the offerwall is fetched twice, and getReward runs once more at the
        // end whether or not converted is true.
        loadOfferwall();
        if (converted)
        {
            getReward();
        }
        if (placementName == NativeXAdPlacement.PLAYERGENERATED.ToString())
        {
            loadOfferwall();
        }
        else if (placementName == NativeXAdPlacement.PAUSEMENU.ToString())
        {
        }

        getReward();
    }

    void delegateAdShow(string placementName, NativeXAdInfo.AdInfoState state)
    {
        if (state == NativeXAdInfo.AdInfoState.COMPLETED)
        {
            getReward();
        }
    }

    void getReward(){
        if (NativeXPlugin.IsRewardAvailable())
        {
            foreach (NativeXReward reward in NativeXPlugin.GetRewards())
            {
                // Each reward's Amount is cast to int and passed on its own, so two rewards of 10
                // make two calls with 10.
                simpanData.SetPlayerActualCoins((int)reward.Amount);
            }
        }
    }
}
