/*
 * Top-level ad dispatcher that survives scene loads. It shows a StartApp banner three seconds
 * after start, and a StartApp interstitial half a second after Escape opens the exit dialog.
 * Rewarded video is routed by the stored video-ads choice, and the three offerwall buttons map to
 * TapJoy, Supersonic and NativeX.
 */
using UnityEngine;
using System.Collections;

public class Ads_Controller : MonoBehaviour {
    public SImpanData simpanData;
    public GUIScriptOnly guiS;
    public Ads_AdColony ac;
    public Ads_TapJoy tj;
    public Ads_StartApp sa;
    public Ads_Supersonic ss;
    public Ads_NativeX nx;

    public string log = "Starting Controller App";
    private void OnGUI()
    {
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
	// Use this for initialization
	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine(showBanner());
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            guiS.OpenExit();
            StartCoroutine(showInterstitialDelayed());
        }
	}

    public void exitYes()
    {
        Application.Quit();
    }

    public void exitNo()
    {
        guiS.CloseExit();
    }

    IEnumerator showInterstitialDelayed()
    {
        yield return new WaitForSeconds(0.5f);
        sa.showInterstitial();
    }

    public void showRewardedVideo()
    {
        // Only the exact value "ac" selects AdColony; any other value, including empty, goes to
        // Supersonic.
        if (simpanData.GetPlayerVideoAds() == "ac")
        {
            ac.showRewardedVideo();
        }
        else
        {
            ss.showRewardedVideo();
        }
        // The choice is read after the call, so it shows what the called module just wrote: "ac"
        // leads to AdColony, which stores "ss", giving "Video ss".
        log = "Video " + simpanData.GetPlayerVideoAds();
    }

    public void showOfferWall1()
    {
        tj.showOfferwall();
        log = "Offerwall 1";
    }

    public void showOfferWall2()
    {
        ss.showOfferwall();
        log = "Offerwall 2";
    }

    public void showOfferWall3()
    {
        nx.showOfferwall();
        log = "Offerwall 3";
    }

    IEnumerator showBanner()
    {
        yield return new WaitForSeconds(3);
        sa.showBanner();
        log = "Banner ";
    }
}
