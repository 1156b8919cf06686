/*
 * Handles nickname registration at startup and picks which screen appears. Start reads
 * PlayerPrefs. With a saved "Nick" it schedules either a first-game setup or a plain resume.
 * Without one, it shows the registration panel. ZatwierdzNick checks the typed nick locally, then
 * hands off to NickIstnieje. That coroutine either loads Google Play data or asks the server
 * whether the nick is taken. ZapiszNick sends the nick with Gra.abs.AB and stores it locally only
 * when the server replies ".".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Text.RegularExpressions;

public class Nick : MonoBehaviour {


    public Text Komunikat;
    public InputField Nazwa;
    public GameObject Rejestracja;
    public GameObject Menu;
    public GameObject OknoGry;

    /// <summary>
    /// Static handle to this component, assigned in Start.
    /// </summary>
    public static Nick instancja;
    public Button Przycisk;
    /// <summary>
    /// Once set true, NickIstnieje skips the Google Play branch and uses the server check; nothing
    /// in this class sets it back.
    /// </summary>
    private bool UzyjOgolnego = false;

    // Use this for initialization
    void Start () {
        instancja = this;

        if (PlayerPrefs.HasKey("Nick"))
        {
            if (!PlayerPrefs.HasKey("Gre rozpoczeto"))
            {
                // Invoke looks the method up by its string name after 0.05 s, so renaming these
                // methods breaks the call without a compile error.
                Invoke("rozpocznijNowaGre", 0.05f);
            }
            else
            {
                Invoke("RozpocznijGre", 0.05f);
            }
        }
        else
        {
            Rejestracja.SetActive(true);
            OknoGry.SetActive(false);
            Invoke("updateCurrencyAmount", 0.05f);
        }
    }

    /// <summary>
    /// A "." reply stores the nick in Gra.abs.abt and PlayerPrefs and shows the flag; any other
    /// reply reloads the active scene.
    /// </summary>
    public IEnumerator ZapiszNick()
    {
        string adres = Gra.abs.BBBAB + "ZapiszNickFabryka.php?Nick=" + WWW.EscapeURL(Nazwa.text, System.Text.Encoding.UTF8) +
            "&Kraj=" + WWW.EscapeURL(Gra.abs.AB, System.Text.Encoding.UTF8);
        WWW www = new WWW(adres);
        yield return www;
        if (www.text == ".")
        {
            Gra.abs.abt = Nazwa.text;
            PlayerPrefs.SetString("Nick", Nazwa.text);
            PlayerPrefsManager.Save();
            Wojna.Instancja.WyswietlFlage();
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    // Metoda sprawdzająca istnienie nicku
    IEnumerator NickIstnieje(string imieLubNickPlayerPref)
    {


        if (Social.localUser.authenticated && UzyjOgolnego == false)
        {


            // Polls once a second by starting a new copy of this coroutine and ending the current
            // one, until CzyDoAnalizy becomes true.
            if (!GooglePlay.Instance.CzyDoAnalizy)
            {
                Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Proszę czekać");

                yield return new WaitForSeconds(1);
                StartCoroutine(NickIstnieje(imieLubNickPlayerPref));
                yield break;

            }



            if (GooglePlay.Instance.data != string.Empty)
            {
                Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Proszę czekać");
                GooglePlay.Instance.WczytajDane(GooglePlay.Instance.data);
            }
            else
            {
                // With no saved cloud data, this switches to the server check for good and reruns
                // the coroutine.
                UzyjOgolnego = true;
                StartCoroutine(NickIstnieje(imieLubNickPlayerPref));

            }

        }
        else
        {
            // The query is built from Nazwa.text rather than the parameter; from ZatwierdzNick the
            // two are the same text.
            string adres = Gra.abs.BBBAB + "NickIstniejeFabryka.php?Nick=" + WWW.EscapeURL(Nazwa.text, System.Text.Encoding.UTF8);
            WWW www = new WWW(adres);
            yield return www;
            if (www.text == "nie")
            {
                StartCoroutine(Gra.abs.PobierzKraje());
                Przycisk.interactable = false;
            }
            else if (www.text == "tak")
            {
                Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Ten nick jest już zajęty.");
                Komunikat.color = Color.red;
            }
            else if (!www.text.Contains("database is locked"))
            {
                Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Sprawdź czy jesteś połączony z internetem.");
                Komunikat.color = Color.red;
            }
        }
    }

    bool NickJestZaKrotki(string imie)
    {
        if (imie.Length < 3)
        {
            return true;
        }

        return false;
    }

    bool NickZawieraZnakiSpecjalne(string imie)
    {
        // True when the text has any of _ . , ( ) & ^ % $ # @ ! * or a space, or is empty: "ab_c"
        // and "ab c" both return true.
        if (!Regex.IsMatch(imie, "^[^_\\.,\\(\\)&^%$#@!\\*]+$") || imie.Contains(" "))
        {
            return true;
        }
        return false;
    }

    public void ZatwierdzNick()
    {
        // Length is checked before characters, so "a!" reports only the length rule.
        if (NickJestZaKrotki(Nazwa.text))
        {
            Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Nick powinien składać się przynajmniej z 3 znaków.");
            Komunikat.color = Color.red;
        }
        else if (NickZawieraZnakiSpecjalne(Nazwa.text))
        {
            Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Nick może zawierać tylko litery i cyfry.");
            Komunikat.color = Color.red;
        }
        else
        {
            StartCoroutine(NickIstnieje(Nazwa.text));
        }
    }

    public void rozpocznijNowaGre()
    {
        // This flag makes the next Start take the RozpocznijGre path instead of reinitialising the
        // game.
        PlayerPrefs.SetInt("Gre rozpoczeto", 1);
        PlayerPrefsManager.Save();
        Gra.abs.InitializeNewGame(false);
        Rejestracja.SetActive(false);
        Menu.SetActive(true);
        OknoGry.SetActive(true);
        PanelLiczniki.BAB.WyswietlIloscWaluty();
        Samouczek.Instance.WlaczSamouczek(0, false, 0);
    }
    private void updateCurrencyAmount()
    {
        PanelLiczniki.BAB.UpdateCoinsAmount();
        PanelLiczniki.BAB.WyswietlIloscWaluty();
    }
    /// <summary>
    /// Shows the same screens as rozpocznijNowaGre, but does not reinitialise the game or start the
    /// tutorial.
    /// </summary>
    private void RozpocznijGre()
    {
        Rejestracja.SetActive(false);
        Menu.SetActive(true);
        OknoGry.SetActive(true);
        PanelLiczniki.BAB.WyswietlIloscWaluty();
    }
}
