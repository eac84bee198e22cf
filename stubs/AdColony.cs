// Stand-in for the AdColony Unity plugin: no network and no real ads. It keeps the zones it was
// configured with and plays a video by raising the plugin's callbacks at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
    /// <summary>Whether the network has a video to show; set by the example and the tests.</summary>
    public static bool videoAvailable = true;
    /// <summary>The currency and amount a V4VC video reports, as the network's account is set up.</summary>
    public static string currencyName = "Diamond";
    public static int currencyAmount = 1;

    public static Action<bool> OnVideoFinished;
    public static Action<bool, string, int> OnV4VCResult;

    public static readonly List<string> zones = new List<string>();

    public static void Configure(string version, string appId, params string[] zoneIds)
    {
        zones.Clear();
        zones.AddRange(zoneIds);
    }

    public static bool IsVideoAvailable(string zoneId) { return videoAvailable && zones.Contains(zoneId); }

    public static bool IsV4VCAvailable(string zoneId) { return IsVideoAvailable(zoneId); }

    public static void ShowVideoAd(string zoneId)
    {
        if (!IsVideoAvailable(zoneId)) return;
        Debug.Log("AdColony video, zone " + zoneId);
        OnVideoFinished?.Invoke(true);
    }

    public static void ShowV4VC(bool postPopup, string zoneId)
    {
        if (!IsV4VCAvailable(zoneId)) return;
        Debug.Log("AdColony V4VC video, zone " + zoneId);
        OnVideoFinished?.Invoke(true);
        OnV4VCResult?.Invoke(true, currencyName, currencyAmount);
    }

    /// <summary>The player accepts the offer, and the video plays.</summary>
    public static void OfferV4VC(bool postPopup, string zoneId) { ShowV4VC(postPopup, zoneId); }
}
