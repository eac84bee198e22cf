/*
 * Wraps the AdColony plugin for rewarded video and hands off to the Supersonic module whenever
 * AdColony has nothing ready. Start calls Initialize, which hooks the plugin's finish and V4VC
 * result events and configures the app and V4VC zone. Every play attempt first stores "ss" as the
 * player's video-ads choice, so the controller's next rewarded-video request goes to Supersonic. A
 * failed attempt re-runs Initialize before passing the request to Supersonic.
 */
using UnityEngine;

public class Ads_AdColony : MonoBehaviour {

    //AdColony MODULE

    public SImpanData simpanData;

    public Ads_TapJoy tj;
    public Ads_StartApp sa;
    public Ads_Supersonic ss;
    public Ads_NativeX nx;

    public string log = "Starting App";
    public long coin = 50;

    string appId = "YOUR_ADCOLONY_APP_ID";

    string adZoneVideo = string.Empty;
    string adZoneV4VC = "YOUR_ADCOLONY_V4VC_ZONE_ID";

    string V4VCKey = "YOUR_ADCOLONY_V4VC_KEY";
	
	// Intialize AdColony
	public void Initialize() {
		// Removing the handlers before adding them keeps one subscription each, because Initialize
		// runs again on every unavailable-ad fallback.
		AdColony.OnVideoFinished -= OnVideoFinished;
		AdColony.OnV4VCResult -= OnV4VCResult;
		AdColony.OnVideoFinished += OnVideoFinished;
		AdColony.OnV4VCResult += OnV4VCResult;

		AdColony.Configure("version:1.0,store:google", appId, adZoneV4VC);
        log = "Initializing Ad Colony";
	}

    public void showRewardedVideo()
    {
        PlayV4VCAd(adZoneV4VC,false,false);
    }
	
	// This function plays a video in the specified zone
	public void PlayAVideo(string zoneID) {
        log = "Trying to play AdColony Video Ad";
        simpanData.SetPlayerVideoAds("ss");
        if (AdColony.IsVideoAvailable(zoneID)){
            AdColony.ShowVideoAd(zoneID);
            log = "Playing AdColony Video Ad";
        }
        else {
            Initialize ();
            log = "Video Not Available";
            ss.showRewardedVideo();
        }
	}

	// This function plays the V4VC ad for the zone
	// You set the "prePopup" and "postPopup" parameters when you want to display a confirmation dialog box before/after the video
	public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup) {
        simpanData.SetPlayerVideoAds("ss");
		if (AdColony.IsV4VCAvailable(zoneID)) {
            log = "Play AdColony V4VC Ad";
			if (prePopup) {
				AdColony.OfferV4VC(postPopup, zoneID);
			} else {
				AdColony.ShowV4VC(postPopup, zoneID);
			}
		}else {
            Initialize();
            ss.showRewardedVideo();
		}
	}
	
	void Start () {
		Initialize ();
	}
	
	// Events
	void OnVideoFinished (bool ad_was_shown) {
		// Passes 1 to SetPlayerActualDiamonds every time the event fires, whether or not
		// ad_was_shown is true.
		simpanData.SetPlayerActualDiamonds(1);
        log = "Finished AdColony Video "+simpanData.GetPlayerVideoAds();
	}

	void OnV4VCResult(bool success, string name, int amount) {
		if (success) {
            log = "V4VC SUCCESS: name = " + name + ", amount = " + amount;
		} else {
            log = "V4VC FAILED!";
		}
	}
}
