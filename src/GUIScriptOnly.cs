using UnityEngine;

/// <summary>
/// Opens and closes the game's dialogs: the exit dialog and the offerwall chooser ("pilih
/// offerwall").
/// </summary>
public class GUIScriptOnly : MonoBehaviour {
    public GameObject exitDialog;
    public GameObject pilihOfferwall;

    public void OpenExit()
    {
        exitDialog.SetActive(true);
    }

    public void CloseExit()
    {
        exitDialog.SetActive(false);
    }

    public void OpenPilihOfferwall()
    {
        pilihOfferwall.SetActive(true);
    }

    public void ClosePilihOfferwall()
    {
        pilihOfferwall.SetActive(false);
    }
}
