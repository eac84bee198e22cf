using UnityEngine;
using System.Collections.Generic;      // for using dictionary


/// <summary>
/// Handles the Supersonic offerwall and rewarded video, falling back to AdColony for video and
/// re-initialising whenever a placement is unavailable or closes.
/// </summary>
public class Ads_Supersonic : MonoBehaviour {

    public SImpanData simpanData;

    public GUIScriptOnly gScript;
    public Ads_AdColony ac;
    public Ads_TapJoy tj;
    public Ads_StartApp sa;
    public Ads_NativeX nx;

    // This is a sample user id for tests.
    // In order to get more information about unique user id, please refer to the readme file or to our website.
    private string uniqueUserId = "CandyKingdom";

    private string appKey = "YOUR_SUPERSONIC_APP_KEY";
	
	void Awake () 
	{
		//get device id
		uniqueUserId = SystemInfo.deviceUniqueIdentifier;
	}
	
	// Use this for initialization
	void Start () 
	{
		init ();    
    }
	
    public void showOfferwall()
    {
        if (Supersonic.Agent.isOfferwallAvailable())
        {
            Supersonic.Agent.showOfferwall();
            gScript.ClosePilihOfferwall();
        }
        else
        {
            Debug.Log("Supersonic.Agent.isOfferwallAvailable - False");
            initOfferwall();
        }
        // Credits are queried even when the offerwall failed to open, so rewards earned in an
        // earlier session are still paid.
        Supersonic.Agent.getOfferwallCredits();
    }

    public void showRewardedVideo()
    {
        // Sets AdColony as the next network before showing, so the controller alternates even when
        // this video plays.
        simpanData.SetPlayerVideoAds("ac");
        if (Supersonic.Agent.isRewardedVideoAvailable())
        {
            Supersonic.Agent.showRewardedVideo();
        }
        else
        {
            // The fallback plays AdColony first; initRewardedVideo then prepares Supersonic for a
            // later request.
            ac.showRewardedVideo();
            initRewardedVideo();
        }
    }

    private void init()
    {
        Supersonic.Agent.start();
        Supersonic.Agent.reportAppStarted();
        // Client-side callbacks are turned on here so that credit and reward events reach this
        // script.
        SupersonicConfig.Instance.setClientSideCallbacks(true);
        Supersonic.Agent.initOfferwall(appKey, uniqueUserId);
        Supersonic.Agent.initRewardedVideo(appKey, uniqueUserId);

    }

    /// <summary>
    /// Subscribed in OnEnable and removed in OnDisable so a disabled object gets no SDK callbacks.
    /// </summary>
    void OnEnable()
    {
        //Offerwall events
        SupersonicEvents.onOfferwallInitSuccessEvent += OfferwallInitSuccessEvent;
        SupersonicEvents.onOfferwallClosedEvent += OfferwallClosedEvent;
        SupersonicEvents.onOfferwallInitFailEvent += OfferwallInitFailEvent;
        SupersonicEvents.onOfferwallOpenedEvent += OfferwallOpenedEvent;
        SupersonicEvents.onOfferwallShowFailEvent += OfferwallShowFailEvent;
        SupersonicEvents.onOfferwallAdCreditedEvent += OfferwallAdCreditedEvent;
        SupersonicEvents.onGetOfferwallCreditsFailEvent += GetOfferwallCreditsFailEvent;

        // Rewarded Video 
        SupersonicEvents.onRewardedVideoInitSuccessEvent += RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent += RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;

        SupersonicEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        SupersonicEvents.onVideoAvailabilityChangedEvent += VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent += VideoStartEvent;
        SupersonicEvents.onVideoEndEvent += VideoEndEvent;
    }

    // Remove event listeners
    void OnDisable()
    {
        //Offerwall events
        SupersonicEvents.onOfferwallInitSuccessEvent -= OfferwallInitSuccessEvent;
        SupersonicEvents.onOfferwallClosedEvent -= OfferwallClosedEvent;
        SupersonicEvents.onOfferwallInitFailEvent -= OfferwallInitFailEvent;
        SupersonicEvents.onOfferwallOpenedEvent -= OfferwallOpenedEvent;
        SupersonicEvents.onOfferwallShowFailEvent -= OfferwallShowFailEvent;
        SupersonicEvents.onOfferwallAdCreditedEvent -= OfferwallAdCreditedEvent;
        SupersonicEvents.onGetOfferwallCreditsFailEvent -= GetOfferwallCreditsFailEvent;

        // Rewarded Video 
        SupersonicEvents.onRewardedVideoInitSuccessEvent -= RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent -= RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent -= RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;

        SupersonicEvents.onRewardedVideoAdClosedEvent -= RewardedVideoAdClosedEvent;
        SupersonicEvents.onVideoAvailabilityChangedEvent -= VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent -= VideoStartEvent;
        SupersonicEvents.onVideoEndEvent -= VideoEndEvent;
    }



    /************* Offerwall delegates *************/
    void initOfferwall()
    {
        // Re-initialises only when no offerwall is available, so the retry callbacks below do not
        // restart a working session.
        if (Supersonic.Agent.isOfferwallAvailable())
        {
        }
        else
        {
            Supersonic.Agent.initOfferwall(appKey, uniqueUserId);
        }
    }

    

    /************* RewardedVideo delegates *************/

    void initRewardedVideo()
    {
        if (Supersonic.Agent.isRewardedVideoAvailable())
        {
        }
        else
        {
            Supersonic.Agent.initRewardedVideo(appKey, uniqueUserId);
        }
    }

    /// <summary>
    /// Supersonic must be told about pauses and resumes to keep its state in step with the app.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (isPaused)
        {
            Supersonic.Agent.onPause();
        }
        else
        {
            Supersonic.Agent.onResume();
        }
    }


    //Invoked when the initialization process has succeed
    void OfferwallInitSuccessEvent()
    {
        Debug.Log("I got OfferwallInitSuccessEvent");
        // Fetching credits straight after init pays out offers finished while the app was closed.
        Supersonic.Agent.getOfferwallCredits();
    }
    //Invoked when the initialization process has failed.
    void OfferwallInitFailEvent(SupersonicError error)
    {
        Debug.Log("I got OfferwallInitFailEvent,  code :  " + error.getCode() + ", description : " + error.getDescription());
        // Retries at once on failure; repeated failures keep re-entering initialisation with no
        // delay or limit.
        initOfferwall();
    }

    //Invoked when the Offerwall successfully loads for the player.
    void OfferwallOpenedEvent()
    {
        Debug.Log("I got OfferwallOpenedEvent");
    }

    //Invoked when the Offerwall is closed.
    void OfferwallClosedEvent()
    {
        Debug.Log("I got OfferwallClosedEvent");
        initOfferwall();
        Supersonic.Agent.getOfferwallCredits();
    }

    //Invoked when the Offerwall fails to show
    void OfferwallShowFailEvent(SupersonicError error)
    {
        Debug.Log("I got OfferwallShowFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription());
        initOfferwall();
    }

    void OfferwallAdCreditedEvent(Dictionary<string, object> dict)
    {
        Debug.Log("I got OfferwallAdCreditedEvent, current credits = " + dict["credits"] + " totalCredits = " + dict["totalCredits"]);
        // Adds only this event's "credits", not "totalCredits", so each credit counts once; the
        // value must be convertible to int or the conversion throws.
        simpanData.SetPlayerActualCoins(System.Convert.ToInt32(dict["credits"]));
        
    }

    void GetOfferwallCreditsFailEvent(SupersonicError error)
    {
        Debug.Log("I got GetOfferwallCreditsFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription());
        // Asks again immediately after a failed credits query, with no limit on attempts.
        Supersonic.Agent.getOfferwallCredits();
    }

    /************* RewardedVideo delegates *************/
    /**
     * Invoked when Rewarded Video initialization process has succeed.
     * Availability of rewarded video will come next through the Availability Changed Event.
     */
    void RewardedVideoInitSuccessEvent()
    {
        Debug.Log("I got RewardedVideoInitSuccessEvent");
    }

    /**
     * Invoked when there is a change in the ability to show rewarded videos.
     * @param canShowAd - the current rewarded video availability.
     */
    void VideoAvailabilityChangedEvent(bool canShowAd)
    {
        Debug.Log("I got VideoAvailabilityChangedEvent, value = " + canShowAd);

        if (canShowAd)
        {
        }
        else
        {
            // When availability drops to false, re-initialises so another video can load.
            initRewardedVideo();
        }
    }

    /**
     * Invoked when the initialization process has failed.
     * @param error - contains information about the failure.
     */
    void RewardedVideoInitFailEvent(SupersonicError error)
    {
        Debug.Log("I got RewardedVideoInitFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription());
        initRewardedVideo();
    }
    /**
     * Invoked when the video ad is opened.
     */
    void RewardedVideoAdOpenedEvent()
    {
        Debug.Log("I got RewardedVideoAdOpenedEvent");
    }

    /**
     * Invoked when the user completed the video and should be rewarded. 
     * @param SupersonicPlacement - placement object which contains the reward data
     * 
     */
    void RewardedVideoAdRewardedEvent(SupersonicPlacement ssp)
    {
        Debug.Log("I got RewardedVideoAdRewardedEvent, amount = " + ssp.getRewardAmount() + " name = " + ssp.getRewardName());
        // Always grants one diamond; the placement's reward amount is only logged.
        simpanData.SetPlayerActualDiamonds(1);
    }

    /**
     * Invoked when the video ad is closed. 
     */
    void RewardedVideoAdClosedEvent()
    {
        Debug.Log("I got RewardedVideoAdClosedEvent");
        initRewardedVideo();
    }
    /**
     * Invoked when the video ad starts playing. 
     */
    void VideoStartEvent()
    {
        Debug.Log("I got VideoStartEvent");
    }
    /**
     * Invoked when the video ad finishes playing. 
     */
    void VideoEndEvent()
    {
        Debug.Log("I got VideoEndEvent");
        // Re-initialises after each video ends, as the close handler does as well.
        initRewardedVideo();
    }
}
