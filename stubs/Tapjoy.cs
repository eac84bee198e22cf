// Stand-in for the Tapjoy Unity SDK (TapjoyUnity): no network and no real ads. It keeps the
// connection and each placement's content, and reports the currency the player earns.
using System;
using UnityEngine;

namespace TapjoyUnity
{
    public static class Tapjoy
    {
        /// <summary>What only the network decides; set by the example and the tests.</summary>
        public static bool offerwallReady = true;
        /// <summary>Currency the player earns on an offer the next time a placement is shown.</summary>
        public static int offerCurrency;

        public static bool isConnected;
        public static Action<string, int> OnEarnedCurrency;

        public static void Connect() { isConnected = true; }
    }

    public class TJPlacement
    {
        readonly string name;
        bool contentReady;

        TJPlacement(string name) { this.name = name; }

        public static TJPlacement CreatePlacement(string name) { return new TJPlacement(name); }

        public void RequestContent() { contentReady = Tapjoy.isConnected && Tapjoy.offerwallReady; }

        public bool IsContentReady() { return contentReady; }

        public void ShowContent()
        {
            if (!contentReady) return;
            contentReady = false;
            Debug.Log("Tapjoy " + name);
            var earned = Tapjoy.offerCurrency;
            Tapjoy.offerCurrency = 0;
            if (earned > 0) Tapjoy.OnEarnedCurrency?.Invoke("Coins", earned);
        }
    }
}
