// Does Unity's part for the ad scripts as their host: loads the scene, lets 5 s of game time pass,
// then takes one command a line from standard input, lets 5 s pass after each and prints a status
// line. Commands: back, yes, no, video, offerwall1 N, offerwall2 N, offerwall3 N, pause, resume.
using System;
using System.Collections.Generic;
using System.Globalization;
using NativeX.UnityPlugin;
using TapjoyUnity;
using UnityEngine;

var scene = Scene.Load();
Engine.Run(5);
Console.WriteLine(scene.Status());
for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    scene.Command(words);
    Engine.Run(5);
    Console.WriteLine(scene.Status());
}

/// <summary>The scene: one object a script, each public field linked as the editor links it.</summary>
public class Scene
{
    public SImpanData simpanData;
    public GUIScriptOnly gui;
    public Ads_Controller controller;
    public Ads_AdColony ac;
    public Ads_TapJoy tj;
    public Ads_StartApp sa;
    public Ads_Supersonic ss;
    public Ads_NativeX nx;

    public static Scene Load()
    {
        Engine.Unload();
        var scripts = new List<MonoBehaviour>();
        T Add<T>() where T : MonoBehaviour, new()
        {
            var script = new GameObject(typeof(T).Name).AddComponent<T>();
            scripts.Add(script);
            return script;
        }
        var s = new Scene
        {
            simpanData = Add<SImpanData>(), gui = Add<GUIScriptOnly>(), controller = Add<Ads_Controller>(),
            ac = Add<Ads_AdColony>(), tj = Add<Ads_TapJoy>(), sa = Add<Ads_StartApp>(),
            ss = Add<Ads_Supersonic>(), nx = Add<Ads_NativeX>(),
        };
        foreach (var script in scripts)
            foreach (var field in script.GetType().GetFields())
            {
                var linked = scripts.Find(field.FieldType.IsInstanceOfType);
                if (linked != null) field.SetValue(script, linked);
            }
        s.gui.exitDialog = new GameObject("Exit");
        s.gui.pilihOfferwall = new GameObject("PilihOfferwall");
        s.gui.exitDialog.SetActive(false);
        s.gui.pilihOfferwall.SetActive(false);
        return s;
    }

    /// <summary>A key press, a button click or a pause, as the player makes it.</summary>
    public void Command(string[] words)
    {
        switch (words[0])
        {
            case "back": Engine.PressKey(KeyCode.Escape); break;
            case "yes": if (gui.exitDialog.activeSelf) controller.exitYes(); break;
            case "no": if (gui.exitDialog.activeSelf) controller.exitNo(); break;
            case "video": controller.showRewardedVideo(); break;
            case "offerwall1":
                Tapjoy.offerCurrency = int.Parse(words[1]);
                gui.OpenPilihOfferwall();
                controller.showOfferWall1();
                break;
            case "offerwall2":
                Supersonic.offerCredits = int.Parse(words[1]);
                gui.OpenPilihOfferwall();
                controller.showOfferWall2();
                break;
            case "offerwall3":
                NativeXPlugin.offerReward = double.Parse(words[1], CultureInfo.InvariantCulture);
                gui.OpenPilihOfferwall();
                controller.showOfferWall3();
                break;
            case "pause": Engine.Pause(true); break;
            case "resume": Engine.Pause(false); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    public string Status()
    {
        return "coins " + simpanData.GetPlayerActualCoins() + " | diamonds " + simpanData.GetPlayerActualDiamonds()
            + " | next video '" + simpanData.GetPlayerVideoAds() + "' | banner '" + simpanData.GetPlayerBannerAds()
            + "' | exit dialog " + (gui.exitDialog.activeSelf ? "open" : "closed")
            + " | chooser " + (gui.pilihOfferwall.activeSelf ? "open" : "closed") + " | log: " + controller.log;
    }
}
