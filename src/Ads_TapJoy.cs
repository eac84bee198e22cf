using UnityEngine;
using TapjoyUnity;

/// <summary>
/// Shows the Tapjoy offerwall and pays the currency earned there as coins.
/// </summary>
public class Ads_TapJoy : MonoBehaviour {
    public SImpanData simpanData;
    public GUIScriptOnly guiS;

    TJPlacement offerwall;

    void Start()
    {
        Tapjoy.Connect();
        offerwall = TJPlacement.CreatePlacement("Offerwall");
        offerwall.RequestContent();
    }

    // Subscribed in OnEnable and removed in OnDisable so a disabled object gets no SDK callbacks.
    void OnEnable()
    {
        Tapjoy.OnEarnedCurrency += OnEarnedCurrency;
    }

    void OnDisable()
    {
        Tapjoy.OnEarnedCurrency -= OnEarnedCurrency;
    }

    public void showOfferwall()
    {
        if (offerwall.IsContentReady())
        {
            offerwall.ShowContent();
            guiS.ClosePilihOfferwall();
        }
        // Requests the next wall right after showing, and sets up again one that was not ready.
        offerwall.RequestContent();
    }

    void OnEarnedCurrency(string currencyName, int amount)
    {
        simpanData.SetPlayerActualCoins(amount);
    }
}
