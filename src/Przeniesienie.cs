/*
 * Moves a hired worker to another station through a popup and stores the result in PlayerPrefs.
 * OtworzPrzeniesienie must run first: it stores the station that owns the clicked button and sets
 * up the popup for that station's PopUpKolejnosc. Przenies then rewrites PlayerPrefs keys for
 * matching entries in DzialPersonalny's hired list, saves, closes the popup and reopens the
 * personnel view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Przeniesienie : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it stays null until some instance's Start has run, and the last
    /// instance to start is the one it holds.
    /// </summary>
    public static Przeniesienie Wlasciwosci;
    public GameObject popUp;
    /// <summary>
    /// Set only by OtworzPrzeniesienie; Przenies reads it, so the popup has to be opened before a
    /// move is made.
    /// </summary>
    private Stanowisko stanowisko;
    public Text opisPopup;
    public GameObject przeniesPopup;
    public GameObject przeniesPopupStanowiskoNieTo;
    public GameObject przeniesPopupStanowiskoPuste;
    public Button kup;
    public Button kupGoldenStasher;
    public Button wideoReklama; //ma teraz button włączania filmiku

    // Use this for initialization
    void Start () {
        Wlasciwosci = this;
	}

    public void OtworzPrzeniesienie()
    {
        // Expects the clicked control to sit two levels below the object that carries Stanowisko;
        // with any other nesting GetComponent finds no Stanowisko.
        stanowisko = EventSystem.current.currentSelectedGameObject.transform.parent.parent.gameObject.GetComponent<Stanowisko>();
        opisPopup.text = stanowisko.DaneSpolki.pelnaNazwa;

        // In each of the three cases exactly one of the three panels is hidden and exactly one of
        // the three buttons is disabled.
        if (stanowisko.PopUpKolejnosc == GameController.PopUpPermanencji.VIPETASOW)
        {
            przeniesPopup.SetActive(false);
            przeniesPopupStanowiskoNieTo.SetActive(true);
            przeniesPopupStanowiskoPuste.SetActive(true);
            kup.interactable=false;
            kupGoldenStasher.interactable=true;
            wideoReklama.interactable=true;
        } else
        if (stanowisko.PopUpKolejnosc == GameController.PopUpPermanencji.PERMANENT)
        {
            przeniesPopup.SetActive(true);
            przeniesPopupStanowiskoNieTo.SetActive(false);
            przeniesPopupStanowiskoPuste.SetActive(true);
            kup.interactable = true;
            kupGoldenStasher.interactable = false;
            wideoReklama.interactable = true;
        } else
        {
            przeniesPopup.SetActive(true);
            przeniesPopupStanowiskoNieTo.SetActive(true);
            przeniesPopupStanowiskoPuste.SetActive(false);
            kup.interactable = true;
            kupGoldenStasher.interactable = true;
            wideoReklama.interactable = false;
        }

        popUp.SetActive(true);
    }

    public void ZamknijPrzeniesienie()
    {
        popUp.SetActive(false);
    }

    public void Przenies(int idNoweStanowisko)
    {
        string sprawdzenie = string.Empty;
        string przypisanie = string.Empty;
        int typZatrudnionego = 0;
        int przypisanieTypZatrudnionego = 0;

        // If more than one entry matches this station and the target id, the last match sets the
        // key name and the stored type.
        foreach (Zatrudniony zatrudniony in DzialPersonalny.Wlasnosci.zatrudnieni)
        {
            if (zatrudniony.idStanowisko == stanowisko.IdStanowisko && zatrudniony.idKupca == idNoweStanowisko)
            {
                PlayerPrefs.DeleteKey("Zatrudniony " + zatrudniony.idStanowisko + " " + idNoweStanowisko);
                sprawdzenie = "Zatrudniony " + zatrudniony.daneKupca.pelnaNazwa + " " + stanowisko.PopUpKolejnosc;
                typZatrudnionego = (int)zatrudniony.daneKupca.typZatrudnionego;
            }
        }

        // Matches on worker type only, so every worker of the station's type deletes the same key
        // again, and the last such worker supplies the stored value.
        foreach (Zatrudniony zatrudniony in DzialPersonalny.Wlasnosci.zatrudnieni)
        {
            if (zatrudniony.daneKupca.typZatrudnionego == stanowisko.DaneSpolki.typZatrudnionego)
            {
                PlayerPrefs.DeleteKey("Zatrudniony " + stanowisko.IdStanowisko + " " + stanowisko.PopUpKolejnosc);
                przypisanie = "Zatrudniony " + stanowisko.IdStanowisko + " " + idNoweStanowisko;
                przypisanieTypZatrudnionego = (int)zatrudniony.daneKupca.typZatrudnionego;
            }
        }

        // The keys stay empty when a loop found no match, and then nothing is written for that
        // loop.
        if (sprawdzenie != string.Empty)
        {
            PlayerPrefs.SetInt(sprawdzenie, typZatrudnionego);
        }
        if (przypisanie != string.Empty)
        {
            PlayerPrefs.SetInt(przypisanie, przypisanieTypZatrudnionego);
        }

        // Writes the deletions and the new keys to storage before the views change.
        PlayerPrefsManager.Save();

        ZamknijPrzeniesienie();
        DzialPersonalny.Wlasnosci.WlaczDzialPersonalny();
    }



}
