// Stand-in for the NativeX Unity plugin (NativeX.UnityPlugin): no network and no real ads. It keeps
// the fetched placements and the rewards waiting to be collected, and raises the plugin's events;
// an ad is dismissed, and a missing ad reported, in a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NativeX.UnityPlugin
{
    public enum NativeXAdPlacement { PLAYERGENERATED, PAUSEMENU }

    public class NativeXAndroid
    {
        public NativeXAndroid(int appId, string publisherUserId) { }
    }

    public static class NativeXAdInfo
    {
        public enum AdInfoState { COMPLETED }
    }

    public class NativeXReward
    {
        public double Amount;
    }

    public static class NativeXHandler
    {
        public static Action<double> e_balanceTransfered;
        public static Action<string, bool> e_adDismissed;
    }

    public static class NativeXPlugin
    {
        /// <summary>What only the network decides; set by the example and the tests.</summary>
        public static bool adAvailable = true;
        /// <summary>What the player earns on an offer in the next ad shown.</summary>
        public static double offerReward;
        /// <summary>A balance earned elsewhere, transferred when the SDK starts.</summary>
        public static double balance;

        public static Action SDKInitialized;
        public static Action<string> AdFetched, NoAdAvailable, AdFetchFailed;

        static readonly HashSet<NativeXAdPlacement> fetched = new HashSet<NativeXAdPlacement>();
        static readonly List<NativeXReward> rewards = new List<NativeXReward>();

        public static void Initialize(NativeXAndroid android, object ios)
        {
            fetched.Clear();
            rewards.Clear();
            SDKInitialized?.Invoke();
            if (balance == 0) return;
            var amount = balance;
            balance = 0;
            NativeXHandler.e_balanceTransfered?.Invoke(amount);
        }

        public static void FetchAd(NativeXAdPlacement placement, Action<string> onFetched)
        {
            if (!adAvailable)
            {
                Engine.Later(() => NoAdAvailable?.Invoke(placement.ToString()));
                return;
            }
            fetched.Add(placement);
            AdFetched?.Invoke(placement.ToString());
        }

        /// <summary>Shows a fetched ad; false when none is fetched for the placement.</summary>
        public static bool ShowAd(NativeXAdPlacement placement, bool immediate, Action<string, NativeXAdInfo.AdInfoState> onShown)
        {
            if (!fetched.Remove(placement)) return false;
            Debug.Log("NativeX ad, " + placement);
            var earned = offerReward;
            offerReward = 0;
            Engine.Later(() =>
            {
                if (earned > 0) rewards.Add(new NativeXReward { Amount = earned });
                NativeXHandler.e_adDismissed?.Invoke(placement.ToString(), earned > 0);
            });
            return true;
        }

        public static bool IsRewardAvailable() { return rewards.Count > 0; }

        /// <summary>Hands over the waiting rewards, once.</summary>
        public static IEnumerable<NativeXReward> GetRewards()
        {
            var waiting = rewards.ToArray();
            rewards.Clear();
            return waiting;
        }
    }
}
