using NativeX.UnityPlugin;
using StartApp;
using TapjoyUnity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scene anew, on empty PlayerPrefs and fresh stand-ins, with every
/// network ready and nothing earned.
/// </summary>
public class AdsTests
{
    Scene scene;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one of them.
    /// </summary>
    public AdsTests()
    {
        PlayerPrefs.DeleteAll();
        AdColony.videoAvailable = StartAppWrapper.adAvailable = NativeXPlugin.adAvailable = true;
        Supersonic.offerwallReady = Supersonic.videoReady = Tapjoy.offerwallReady = true;
        Supersonic.offerCredits = Tapjoy.offerCurrency = 0;
        NativeXPlugin.offerReward = NativeXPlugin.balance = 0;
        AdColony.OnVideoFinished = null;
        AdColony.OnV4VCResult = null;
        // Emptied so the NotEmpty check in the start-up test proves this scene configured the
        // zones.
        AdColony.zones.Clear();
        StartAppWrapper.initialised = StartAppWrapper.adLoaded = false;
        StartAppWrapper.banner = null;
        StartAppWrapper.adsShown = 0;
        Supersonic.started = Supersonic.paused = Tapjoy.isConnected = false;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }

    void Start()
    {
        scene = Scene.Load();
        Engine.Run(5);
    }

    /// <summary>
    /// Unlike the host, this splits on single spaces and keeps empty words, so lines must use one
    /// space between words.
    /// </summary>
    void Do(string line) { scene.Command(line.Split(' ')); }

    int Coins { get { return scene.simpanData.GetPlayerActualCoins(); } }
    int Diamonds { get { return scene.simpanData.GetPlayerActualDiamonds(); } }
    string NextVideo { get { return scene.simpanData.GetPlayerVideoAds(); } }

    [Fact]
    public void StartUpKeepsScreenAwakeShowsBannerTwiceAndPreloadsAnAd()
    {
        scene = Scene.Load();
        Engine.Run(2.9);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(Supersonic.started && Tapjoy.isConnected && StartAppWrapper.initialised);
        Assert.NotEmpty(AdColony.zones);
        Assert.Equal(StartAppWrapper.BannerPosition.BOTTOM, StartAppWrapper.banner);
        Assert.Equal("hz", scene.simpanData.GetPlayerBannerAds());
        Assert.True(StartAppWrapper.adLoaded);
        // Game time is now 2.906 s (93 frames of 1/32 s), and the banner entry is not yet the log.
        Assert.NotEqual("Banner ", scene.controller.log);
        // Runs on to 3.031 s (97 frames), by which the log is exactly the banner entry.
        Engine.Run(0.1);
        Assert.Equal("Banner ", scene.controller.log);
    }

    [Fact]
    public void BackOpensExitDialogThenInterstitialNoClosesYesQuits()
    {
        Start();
        Do("back");
        // Input.down is cleared at the end of each frame, so one frame lets Update see the key
        // once.
        Engine.Frame();
        Assert.True(scene.gui.exitDialog.activeSelf);
        // From 5.031 s, 0.4 s runs 13 frames to 5.4375 s with no ad yet; 0.1 s more runs 4 frames
        // to 5.5625 s, by which the interstitial has shown.
        Engine.Run(0.4);
        Assert.Equal(0, StartAppWrapper.adsShown);
        Engine.Run(0.1);
        Assert.Equal(1, StartAppWrapper.adsShown);
        // showAd clears adLoaded, so true here means another ad was loaded after the one shown.
        Assert.True(StartAppWrapper.adLoaded);
        Do("no");
        Assert.False(scene.gui.exitDialog.activeSelf);
        Assert.False(Application.hasQuit);
        Do("back");
        Engine.Frame();
        // Command acts on yes only while the exit dialog is open, hence the frame before it.
        Do("yes");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void TwoVideoTapsPlayOneOfEachNetworkForADiamondEach()
    {
        Start();
        // An empty choice is not "ac", so the first tap plays Supersonic, which saves "ac"; the
        // second plays AdColony, which saves "ss".
        Do("video");
        Assert.Equal(1, Diamonds);
        Assert.Equal("ac", NextVideo);
        Do("video");
        Assert.Equal(2, Diamonds);
        Assert.Equal("ss", NextVideo);
        Assert.StartsWith("V4VC SUCCESS", scene.ac.log);
    }

    [Theory]
    [InlineData("ac")]
    [InlineData("ss")]
    public void NetworkWithoutVideoHandsOverToTheOther(string withoutVideo)
    {
        AdColony.videoAvailable = withoutVideo != "ac";
        Supersonic.videoReady = withoutVideo != "ss";
        Start();
        scene.simpanData.SetPlayerVideoAds(withoutVideo);
        Do("video");
        Assert.Equal(1, Diamonds);
        // The network that played saved the one without video as the next choice.
        Assert.Equal(withoutVideo, NextVideo);
    }

    [Fact]
    public void NativeXVideoFallsToAdColonyUntilFetchedThenGrantsWhenShown()
    {
        Start();
        scene.nx.showRewardedVideo();
        Assert.Equal(1, Diamonds);
        Assert.Equal("ss", NextVideo);
        scene.nx.showRewardedVideo();
        Assert.Equal(2, Diamonds);
        Assert.Equal("ac", NextVideo);
    }

    [Fact]
    public void PlayAVideoPlaysAConfiguredZoneAndHandsAnyOtherToSupersonic()
    {
        Start();
        // zones[0] is configured, so AdColony plays; "another zone" is not, so IsVideoAvailable
        // fails and Supersonic plays instead, saving "ac".
        scene.ac.PlayAVideo(AdColony.zones[0]);
        Assert.Equal(1, Diamonds);
        Assert.Equal("Playing AdColony Video Ad", scene.ac.log);
        scene.ac.PlayAVideo("another zone");
        Assert.Equal(2, Diamonds);
        Assert.Equal("ac", NextVideo);
    }

    [Fact]
    public void EachOfferwallPaysWhatWasEarnedAsCoinsAndClosesTheChooser()
    {
        Start();
        // Coins add up, so the totals run 10, 30 and 60; Run(5) gives NativeX's later-frame
        // callbacks time to arrive.
        foreach (var (line, coins) in new[] { ("offerwall1 10", 10), ("offerwall2 20", 30), ("offerwall3 30", 60) })
        {
            Do(line);
            Engine.Run(5);
            Assert.Equal(coins, Coins);
            Assert.False(scene.gui.pilihOfferwall.activeSelf);
        }
    }

    [Fact]
    public void SupersonicPaysEachCreditOnceHoweverOftenAsked()
    {
        Start();
        Supersonic.offerCredits = 20;
        scene.controller.showOfferWall2();
        Supersonic.offerCredits = 5;
        scene.controller.showOfferWall2();
        // offerCredits is zeroed on each show, so this third show earns nothing, credits stay 0
        // and no credit event is raised: 20 + 5 = 25.
        scene.controller.showOfferWall2();
        Assert.Equal(25, Coins);
    }

    [Fact]
    public void NativeXPaysWholeRewardsAndNothingWhenNoneWaits()
    {
        Start();
        NativeXPlugin.offerReward = 7.9;
        scene.controller.showOfferWall3();
        // The reward and the dismissal arrive in this frame; 7.9 is paid as 7 whole coins.
        Engine.Frame();
        Assert.Equal(7, Coins);
        // offerReward was zeroed when the first ad showed, so this one earns nothing and coins
        // stay 7.
        scene.controller.showOfferWall3();
        Engine.Frame();
        Assert.Equal(7, Coins);
    }

    [Theory]
    [InlineData("offerwall1")]
    [InlineData("offerwall2")]
    [InlineData("offerwall3")]
    public void WallNotReadyStaysShutAndLeavesTheChooserOpen(string wall)
    {
        Tapjoy.offerwallReady = Supersonic.offerwallReady = NativeXPlugin.adAvailable = false;
        Start();
        Do(wall + " 10");
        Engine.Run(1);
        Assert.True(scene.gui.pilihOfferwall.activeSelf);
        Assert.Equal(0, Coins);
    }

    [Fact]
    public void NativeXBalanceTransferIsPaidInWholeCoins()
    {
        // Transferred when the SDK initializes; the cast to int turns 12.5 into 12 coins.
        NativeXPlugin.balance = 12.5;
        Start();
        Assert.Equal(12, Coins);
    }

    [Fact]
    public void PauseAndResumeReachSupersonic()
    {
        Start();
        Do("pause");
        Assert.True(Supersonic.paused);
        Do("resume");
        Assert.False(Supersonic.paused);
    }

    [Fact]
    public void BannerCanBeRemoved()
    {
        Start();
        scene.sa.hideBanner();
        Assert.Null(StartAppWrapper.banner);
    }

    [Fact]
    public void CoinsAndDiamondsAddUpAndChoicesAreKeptInPlayerPrefs()
    {
        Start();
        scene.simpanData.SetPlayerActualCoins(3);
        scene.simpanData.SetPlayerActualCoins(4);
        scene.simpanData.SetPlayerActualDiamonds(2);
        scene.simpanData.SetPlayerVideoAds("ac");
        // Scene.Load leaves PlayerPrefs as they are and no frame runs after it, so these values
        // are the ones the first scene saved.
        scene = Scene.Load();
        Assert.Equal(7, Coins);
        Assert.Equal(2, Diamonds);
        Assert.Equal("ac", NextVideo);
        Assert.Equal("hz", scene.simpanData.GetPlayerBannerAds());
    }
}
