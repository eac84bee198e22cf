// Stand-in for the Supersonic Unity plugin (Supersonic.Agent, SupersonicConfig, SupersonicEvents,
// SupersonicError, SupersonicPlacement): no network and no real ads. It keeps what is set up, the
// credits the player earned and has not been paid, and raises the plugin's events.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Supersonic
{
    /// <summary>What only the network decides; set by the example and the tests.</summary>
    public static bool offerwallReady = true;
    public static bool videoReady = true;
    /// <summary>Credits the player earns on an offer the next time the wall is shown.</summary>
    public static int offerCredits;
    public static string rewardName = "Diamond";
    public static int rewardAmount = 1;

    public static bool started, paused;

    static bool offerwallInitialised, videoInitialised, videoWasAvailable;
    static int credits, totalCredits;

    public static class Agent
    {
        public static void start()
        {
            started = true;
            offerwallInitialised = videoInitialised = videoWasAvailable = false;
            credits = totalCredits = 0;
        }

        public static void reportAppStarted() { }

        public static void onPause() { paused = true; }
        public static void onResume() { paused = false; }

        public static void initOfferwall(string appKey, string userId)
        {
            offerwallInitialised = true;
            SupersonicEvents.onOfferwallInitSuccessEvent?.Invoke();
        }

        public static bool isOfferwallAvailable() { return offerwallInitialised && offerwallReady; }

        /// <summary>
        /// Opens, credits and closes the wall within this one call, raising each event at once,
        /// where the real plugin gets these events from the native SDK, so they reach Unity in
        /// later frames.
        /// </summary>
        public static void showOfferwall()
        {
            if (!isOfferwallAvailable())
            {
                SupersonicEvents.onOfferwallShowFailEvent?.Invoke(new SupersonicError(1, "Offerwall not available"));
                return;
            }
            Debug.Log("Supersonic offerwall");
            SupersonicEvents.onOfferwallOpenedEvent?.Invoke();
            credits += offerCredits;
            totalCredits += offerCredits;
            offerCredits = 0;
            SupersonicEvents.onOfferwallClosedEvent?.Invoke();
        }

        /// <summary>Reports the credits not yet paid, when client-side callbacks are on.</summary>
        public static void getOfferwallCredits()
        {
            if (credits == 0 || !SupersonicConfig.Instance.clientSideCallbacks) return;
            var earned = new Dictionary<string, object> { { "credits", credits }, { "totalCredits", totalCredits } };
            credits = 0;
            SupersonicEvents.onOfferwallAdCreditedEvent?.Invoke(earned);
        }

        public static void initRewardedVideo(string appKey, string userId)
        {
            videoInitialised = true;
            SupersonicEvents.onRewardedVideoInitSuccessEvent?.Invoke();
            if (isRewardedVideoAvailable() == videoWasAvailable) return;
            videoWasAvailable = !videoWasAvailable;
            SupersonicEvents.onVideoAvailabilityChangedEvent?.Invoke(videoWasAvailable);
        }

        public static bool isRewardedVideoAvailable() { return videoInitialised && videoReady; }

        /// <summary>
        /// Raises the whole run of video events within this call, where the real plugin delivers
        /// them from the native SDK over later frames.
        /// </summary>
        public static void showRewardedVideo()
        {
            if (!isRewardedVideoAvailable()) return;
            Debug.Log("Supersonic rewarded video");
            SupersonicEvents.onRewardedVideoAdOpenedEvent?.Invoke();
            SupersonicEvents.onVideoStartEvent?.Invoke();
            SupersonicEvents.onVideoEndEvent?.Invoke();
            SupersonicEvents.onRewardedVideoAdRewardedEvent?.Invoke(new SupersonicPlacement(rewardName, rewardAmount));
            SupersonicEvents.onRewardedVideoAdClosedEvent?.Invoke();
        }
    }
}

public class SupersonicConfig
{
    public static readonly SupersonicConfig Instance = new SupersonicConfig();
    internal bool clientSideCallbacks;
    public void setClientSideCallbacks(bool value) { clientSideCallbacks = value; }
}

public static class SupersonicEvents
{
    public static Action onOfferwallInitSuccessEvent, onOfferwallOpenedEvent, onOfferwallClosedEvent;
    public static Action<SupersonicError> onOfferwallInitFailEvent, onOfferwallShowFailEvent, onGetOfferwallCreditsFailEvent;
    public static Action<Dictionary<string, object>> onOfferwallAdCreditedEvent;
    public static Action onRewardedVideoInitSuccessEvent, onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent;
    public static Action onVideoStartEvent, onVideoEndEvent;
    public static Action<SupersonicError> onRewardedVideoInitFailEvent;
    public static Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;
    public static Action<bool> onVideoAvailabilityChangedEvent;
}

public class SupersonicError
{
    readonly int code;
    readonly string description;
    public SupersonicError(int code, string description) { this.code = code; this.description = description; }
    public int getCode() { return code; }
    public string getDescription() { return description; }
}

public class SupersonicPlacement
{
    readonly string rewardName;
    readonly int rewardAmount;
    public SupersonicPlacement(string rewardName, int rewardAmount) { this.rewardName = rewardName; this.rewardAmount = rewardAmount; }
    public string getRewardName() { return rewardName; }
    public int getRewardAmount() { return rewardAmount; }
}
