using UnityEngine;

/// <summary>
/// Saves the player's coins, diamonds and ad choices in PlayerPrefs ("simpan data": save data).
/// </summary>
public class SImpanData : MonoBehaviour {

    public int GetPlayerActualCoins()
    {
        return PlayerPrefs.GetInt("PlayerActualCoins");
    }

    // Adds the amount to the saved coins.
    public void SetPlayerActualCoins(int amount)
    {
        PlayerPrefs.SetInt("PlayerActualCoins", GetPlayerActualCoins() + amount);
    }

    public int GetPlayerActualDiamonds()
    {
        return PlayerPrefs.GetInt("PlayerActualDiamonds");
    }

    // Adds the amount to the saved diamonds.
    public void SetPlayerActualDiamonds(int amount)
    {
        PlayerPrefs.SetInt("PlayerActualDiamonds", GetPlayerActualDiamonds() + amount);
    }

    // The network the next rewarded video tries first: "ac" for AdColony, else Supersonic.
    public string GetPlayerVideoAds()
    {
        return PlayerPrefs.GetString("PlayerVideoAds");
    }

    public void SetPlayerVideoAds(string ads)
    {
        PlayerPrefs.SetString("PlayerVideoAds", ads);
    }

    public string GetPlayerBannerAds()
    {
        return PlayerPrefs.GetString("PlayerBannerAds");
    }

    public void SetPlayerBannerAds(string ads)
    {
        PlayerPrefs.SetString("PlayerBannerAds", ads);
    }
}
