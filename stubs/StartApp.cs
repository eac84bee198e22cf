// Stand-in for the StartApp Unity plugin: no network and no real ads. It keeps the banner's place
// and one loaded full-page ad, and sends its callbacks to the scene's scripts as Unity messages.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum AdMode { FULLPAGE }
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM }

        /// <summary>Whether the network has an ad to load; set by the example and the tests.</summary>
        public static bool adAvailable = true;

        public static bool initialised, adLoaded;
        public static BannerPosition? banner;
        public static int adsShown;

        static void Send(string message)
        {
            foreach (var o in GameObject.scene.ToArray()) o.SendMessage(message);
        }

        public static void init() { initialised = true; }

        public static void addBanner(BannerType type, BannerPosition position)
        {
            banner = position;
            Debug.Log("StartApp banner, " + position);
        }

        public static void removeBanner(BannerPosition position)
        {
            if (banner == position) banner = null;
        }

        public static void loadAd(AdMode mode)
        {
            adLoaded = adAvailable;
            if (adLoaded) Send("onReceiveAd");
            else Engine.Later(() => Send("onFailedToReceiveAd"));
        }

        public static bool showAd()
        {
            if (!adLoaded) return false;
            adLoaded = false;
            adsShown++;
            Debug.Log("StartApp full-page ad");
            Send("adDisplayed");
            Send("adHidden");
            return true;
        }
    }
}
