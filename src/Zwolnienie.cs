/*
 * Runs the employee dismissal dialog. OtworzZwolnienie must run first: it finds the employee and
 * shift from the clicked button and sets cena, and both ZwolnijPracownika overloads rely on that
 * through wybrany. The paid path charges cena and the ad path shows an ad. Both end in the
 * parameterless overload, which deletes the saved hire record and refreshes DzialPersonalny.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
public class Zwolnienie : MonoBehaviour {
    public GameObject Panel;
    public Button Przycisk;
    public Button Reklama;
    public Text Cena;
    int cena;
    PracownikDane wybrany;

    void AdCallbackhandler(ShowResult result)
    {
        ZwolnijPracownika();
    }

    public void OtworzZwolnienie()
    {
        Panel.SetActive(true);
        // This only works when called from a UI click, because the clicked button's grandparent
        // must hold the Stanowisko.
        wybrany = EventSystem.current.currentSelectedGameObject.transform.parent.transform.parent.gameObject.GetComponent<Stanowisko>().daneAktywnegoPracownika;
        // The shift object sits four levels above the button: Rano gives 0, Popoludnie gives 1,
        // and any other name gives 2.
        switch (EventSystem.current.currentSelectedGameObject.transform.parent.transform.parent.gameObject.transform.parent.transform.parent.gameObject.name)
        {
            case "Rano":
                wybrany.potencjal = 0;
                break;
            case "Popoludnie":
                wybrany.potencjal = 1;
                break;
            default:
                wybrany.potencjal = 2;
                break;
        }
        // Price is three weekly wages, so a wage of 150 costs 450.
        cena = wybrany.dokladnoscWartosc * 3;
        Cena.text = cena.ToString();
        // With cena 450, the button is enabled only if Gra.abs.BAB is at least 450.
        if (cena <= Gra.abs.BAB)
        {
            Przycisk.interactable = true;
        }
        else {
            Przycisk.interactable = false;
        }
    }
    public void ZamknijZwolnienie()
    {
        Panel.SetActive(false);
    }

    void Update()
    {
        if (Reklamy.Instance.CzyMogeWyswietlicReklame())
        {
            Reklama.interactable = true;
        }
        else
        {
            Reklama.interactable = false;
        }
    }

    public void ZwolnijPracownika(bool zaReklame)
    {
        if (!zaReklame)
        {
            Gra.abs.Pay(cena, true);
            ZwolnijPracownika();
        }
        else
        {
            // The dismissal follows at once, without waiting for the ad result.
            Reklamy.Instance.WyswietlReklame();
            ZwolnijPracownika();
        }
    }
    public void ZwolnijPracownika()
    {
        Osiagniecia.instancja.DodajIlosc("Zwolnij pracownika", 1L);
        Osiagniecia.instancja.DodajIlosc("Posiadaj 15 pracowników", -1L);
        // The saved key combines the post and shift, so potencjal must be set before this runs.
        PlayerPrefs.DeleteKey("Zatrudniony " + wybrany.cecha + " " + wybrany.potencjal);
        PlayerPrefsManager.Save();
        Panel.SetActive(false);
        DzialPersonalny.BBAB.WlaczDzialPersonalny();
    }
}
