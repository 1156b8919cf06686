/*
 * Runs the company-registration window: it opens only when no company name is stored in
 * PlayerPrefs, and it validates the typed name locally before asking the server whether the name
 * is taken. When the server reports the name free, a second request saves the company. On success
 * the price in crystals is paid, the name is stored locally and in Gra.abs.AAB, and the player is
 * registered as president.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RejestracjaSpolki : MonoBehaviour
{
    public GameObject Rejestracja_spolki_okno;
    public InputField Nazwa_Spolki_InputFied;
    public Button StworzSpolkeDzisiaj;
    public Text Komunikat;
    public Text Cena;
    /// <summary>
    /// Price parsed once from the Cena label in Start; Update, MaszZaMaloWaluty and the payment all
    /// read this value.
    /// </summary>
    int CenaSpolkiInt;
    
    public GameObject PowrotDoLogowania;
    public GameObject PrzyciskMachajDoKierownika;
    
    // Start is called before the first frame update
    void Start()
    {
        // Convert.ToInt32 throws a FormatException if the label text is not a whole number, so the
        // label must hold only digits.
        CenaSpolkiInt = Convert.ToInt32(Cena.text);
    }

    public void OtworzRejestracjeSpolki()
    {
        // An empty stored name means the player has no company yet; any other value shows the
        // already-founded notice instead.
        if (PlayerPrefs.GetString("Spolka", "") == "")
        {
            Rejestracja_spolki_okno.SetActive(true);
            PowrotDoLogowania.SetActive(true);
            PrzyciskMachajDoKierownika.SetActive(false);
        }
        else
        {
            ListaSpolek.instance.WlaczZalozylesJuzSpolke();
        }
    }
    
    public void ZamknijRejestracjeSpolki()
    {
        Rejestracja_spolki_okno.SetActive(false);
        ListaSpolek.instance.content.SetActive(false);
        SpolkaListaCzlonkow.instance.Spolka();
        SpolkaListaCzlonkow.instance.Spolka_OpisZakladkiNapisPanel_Obiekt.SetActive(false);
    }

    public void Update()
    {
        // Re-evaluated every frame, so with a price of 500 the button is disabled at 499 crystals
        // and enabled at 500.
        StworzSpolkeDzisiaj.interactable = (Gra.abs.ABB >= CenaSpolkiInt);
    }

    public void StworzSpolke()
    {
        // Checks run in order and stop at the first failure: length, then forbidden characters,
        // then funds, and only then the server lookup.
        if (NickJestZaKrotki(Nazwa_Spolki_InputFied.text))
        {
            Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Nazwa spółki powinna składać się przynajmniej z 3 znaków.");
            Komunikat.color = Color.red;
        }

        else
        if (NickZawieraZnakiSpecjalne(Nazwa_Spolki_InputFied.text))
        {
            Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Nazwa spółki może zawierać tylko litery i cyfry.");
            Komunikat.color = Color.red;
        }
        else
        if (MaszZaMaloWaluty())
        {
            Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Nie posiadasz wystarczającej ilości kryształów.");
            Komunikat.color = Color.red;
        }
        else
        { StartCoroutine(NazwaSpolkiIstnieje(Nazwa_Spolki_InputFied.text)); }
    }
    
    private bool NickJestZaKrotki(string nazwa)
    {
        // A name of exactly 3 characters passes; an empty name fails here before the regex runs.
        if (nazwa.Length < 3)
        {
            return true;
        }
        return false;
    }

    private bool NickZawieraZnakiSpecjalne(string nick)
    {
        // The pattern rejects any name containing _ . , ( ) & ^ % $ # @ ! or *; spaces and other
        // characters still match and pass.
        if (Regex.IsMatch(nick, @"^[^_\.,\(\)&^%$#@!\*]+$") == false)
        {
            return true;
        }
        return false;
    }

    IEnumerator NazwaSpolkiIstnieje(String Nazwa)
    {
        // The name is URL-escaped as UTF-8 so that non-ASCII letters reach the server intact.
        WWW DaneGracza = new WWW(Gra.abs.BBBAB + "SpolkaIstniejeFabryka.php?nazwa=" +
                                 WWW.EscapeURL(Nazwa_Spolki_InputFied.text, System.Text.Encoding.UTF8));
        yield return DaneGracza;
        if (DaneGracza.text == "nie")
        {
            StartCoroutine("ZapiszSpolke");
        }
        else
        if (DaneGracza.text == "tak")
        {
            // Only the exact replies "nie" and "tak" are recognised; any other reply falls through
            // to the check below.
            Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Taka nazwa spółki już istnieje.");
            Komunikat.color = Color.red;
        }
        else
        if (DaneGracza.text.Contains("database is locked") == false)
        {
            // A reply containing "database is locked" sets no message, so the previous message
            // stays on screen.
            Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Sprawdź czy jesteś połączony z internetem.");
            Komunikat.color = Color.red;
        }
    }

    bool MaszZaMaloWaluty()
    {
        if (Gra.abs.ABB < CenaSpolkiInt)
        {
            return true;
        }
        return false;
    }

    IEnumerator ZapiszSpolke()
    {
        WWW DaneGracza = new WWW(Gra.abs.BBBAB + "ZapiszSpolkeFabryka.php?nazwa=" +
                                 WWW.EscapeURL(Nazwa_Spolki_InputFied.text, System.Text.Encoding.UTF8) +
                                 "&dataOstatniegoLogowaniaPrezesa=" + WWW.EscapeURL(Gra.abs.ZamienDateNaString(DateTime.UtcNow), System.Text.Encoding.UTF8)); ;
        yield return DaneGracza;

        // Success requires the reply to be exactly "."; anything else leaves crystals and stored
        // state unchanged.
        if (DaneGracza.text == ".")
        {
            Osiagniecia.instancja.DodajIlosc("Dołącz do spółki",1);
            PlayerPrefs.SetString("Spolka", Nazwa_Spolki_InputFied.text);
            PlayerPrefsManager.Save();
            Gra.abs.PayWithCrystals(CenaSpolkiInt, false, false);

            AnimacjaPlatnosci.Instance.WlaczAnimacje(CenaSpolkiInt.ToString(), Color.red, false);

            Gra.abs.AAB = Nazwa_Spolki_InputFied.text;
            PowrotDoLogowania.SetActive(false);
            PrzyciskMachajDoKierownika.SetActive(true);
            Gra.abs.ABBB = Ranga.Zwykla;
            // The key includes the company name, so this line must come after Gra.abs.AAB is
            // assigned above.
            PlayerPrefs.SetString("ZostalemPrezesem" + Gra.abs.AAB, "tak");
            PlayerPrefs.Save();

            PrzejmowanieSpolki.A.ZapiszGraczaJakoPrezesa();
            StartCoroutine(Spolka.instancja.ZapiszLogowaniePrezesaWWW());
            SoundManager.instance.PlayProductionLineCompleted();

        }
        else
        {
            Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Nie udało się zapisać spółki.");
            Komunikat.color = Color.red;

        }
    }
}
