/*
 * Runs the options window: sound, music and language choices are stored in PlayerPrefs as
 * "tak"/"nie" strings and mirrored into public flags and icon objects. Start publishes the static
 * instance and reads the sound and music state at once. After a one-second delay it refreshes the
 * language buttons and checks whether to reopen the window. Changing language saves the choice,
 * sets a reopen flag and reloads the active scene, so the reloaded component's CzyOtworzycOkno
 * reopens the options window. Music toggling also pauses or plays SoundManager's track through
 * ANAMusic.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class Opcje : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until the first Start runs; after a scene reload it
    /// points to the new scene's component.
    /// </summary>
    public static Opcje Instancja;
    [FormerlySerializedAs("B")]
    public GameObject Okno;
    [FormerlySerializedAs("AB")]
    public GameObject IkonaWylaczonegoDzwieku;
    [FormerlySerializedAs("BB")]
    public GameObject IkonaWylaczonejMuzyki;

    [FormerlySerializedAs("AAB")]
    public Image PrzyciskPolski;
    [FormerlySerializedAs("BAB")]
    public Image PrzyciskAngielski;
    /// <summary>
    /// Jeżeli true - dzwięki włączone.
    /// </summary>
    [FormerlySerializedAs("ABB")]
    public bool DzwiekWlaczony;
    /// <summary>
    /// Jeżeli true - muzyka włączona.
    /// </summary>
    [FormerlySerializedAs("BBB")]
    public bool MuzykaWlaczona;
    /// <summary>
    /// Set in Start; true when no language was saved, which makes Jezyk fall back to the device
    /// language.
    /// </summary>
    bool jezykNieWybrany;
    string wybranyJezyk;

    /// <summary>
    /// Pobiera aktualnie wybrany język.
    /// </summary>
    public SystemLanguage Jezyk()
    {
        // Any saved value other than "Polish" yields English, so a stored "German" still gives
        // English, while the device language is returned unchanged and may be neither.
        if (jezykNieWybrany)
        {
            return Application.systemLanguage;
        }
        else if (wybranyJezyk == "Polish")
        {
            return SystemLanguage.Polish;
        }
        else
        {
            return SystemLanguage.English;
        }
    }

    /// <summary>
    /// Sprawdza czy w ostatnim uruchomieniu gry zmieniłeś język. Jeżeli tak - otwiera opcje.
    /// </summary>
    void CzyOtworzycOkno() // uzywane
    {
        // The flag is reset right after opening, so the window reopens only on the first load
        // after a language change.
        if (PlayerPrefs.GetString("OtworzOpcje") == "tak")
        {
            OtworzOkno();
            PlayerPrefs.SetString("OtworzOpcje", "nie");
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Wyświetla obecną muzykę.
    /// </summary>
    public void WyswietlDzwiekMuzyke() {
        // GetString returns an empty string for a missing key, so sound and music count as enabled
        // until they are turned off.
        if (PlayerPrefs.GetString("wylaczonyDzwiek") == "tak")
        {
            IkonaWylaczonegoDzwieku.SetActive(false);
            DzwiekWlaczony = false;
        }
        else {
            IkonaWylaczonegoDzwieku.SetActive(true);
            DzwiekWlaczony = true;
        }

        if (PlayerPrefs.GetString("wylaczonaMuzyka") == "tak")
        {
            IkonaWylaczonejMuzyki.SetActive(false);
            MuzykaWlaczona = false;
        }
        else
        {
            IkonaWylaczonejMuzyki.SetActive(true);
            MuzykaWlaczona = true;
        }
    }

    /// <summary>
    /// Zamyka okno.
    /// </summary>
    public void ZamknijOkno() // uzywane
    {
        Okno.SetActive(false);
    }

    /// <summary>
    /// Zmienia język.
    /// </summary>
    public void ZmienJezyk(string jezyk) // uzywane
    {
        // Both the language and the reopen flag are saved before the reload, because reloading the
        // scene discards this instance's fields and only PlayerPrefs carries them over.
        PlayerPrefs.SetString("wybranyJezyk", jezyk);
        PlayerPrefs.Save();
        WyswietlJezyk();
        PlayerPrefs.SetString("OtworzOpcje", "tak");
        PlayerPrefs.Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Wyświetla przycisk odpowiedni dla obecnego języka.
    /// </summary>
    public void WyswietlJezyk() { // uzywane
        if (Jezyk() == SystemLanguage.Polish)
        {
            PrzyciskPolski.enabled = true;
            PrzyciskAngielski.enabled = false;
        }
        else
        {
            PrzyciskPolski.enabled = false;
            PrzyciskAngielski.enabled = true;
        }
    }

    /// <summary>
    /// Włącza lub wyłącza muzyke.
    /// </summary>
    public void WlaczLubWylaczMuzyke() { // uzywane
        // "tak" means music is currently off, so this branch turns it back on and restarts looping
        // playback of SoundManager's track.
        if (PlayerPrefs.GetString("wylaczonaMuzyka") == "tak")
        {
            PlayerPrefs.SetString("wylaczonaMuzyka", "nie");
            IkonaWylaczonejMuzyki.SetActive(false);
            MuzykaWlaczona = true;

            ANAMusic.setLooping(SoundManager.instance.muzyka, true);
            ANAMusic.play(SoundManager.instance.muzyka);

        }
        else {
            PlayerPrefs.SetString("wylaczonaMuzyka", "tak");
            IkonaWylaczonejMuzyki.SetActive(true);
            MuzykaWlaczona = false;

            ANAMusic.pause(SoundManager.instance.muzyka);

            // The analytics event is sent only when music is being disabled, and only when this
            // check returns true.
            if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
            {
                Analytics.CustomEvent("Kliknięcie w wyłącz muzykę");
            }
        }

        // One Save call covers whichever branch ran.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Włącza lub wyłącza dźwięk.
    /// </summary>
    public void WlaczLubWylaczDzwiek() { // uzywane
        // Unlike music, only the stored flag, the icon and DzwiekWlaczony change here; no playback
        // call is made.
        if (PlayerPrefs.GetString("wylaczonyDzwiek") == "tak")
        {
            PlayerPrefs.SetString("wylaczonyDzwiek", "nie");
            IkonaWylaczonegoDzwieku.SetActive(false);
            DzwiekWlaczony = true;
        }
        else {
            PlayerPrefs.SetString("wylaczonyDzwiek", "tak");
            IkonaWylaczonegoDzwieku.SetActive(true);
            DzwiekWlaczony = false;

            if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
            {
                Analytics.CustomEvent("Kliknięcie w wyłącz dźwięk");
            }
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Wyświetla okno bankructwa.
    /// </summary>
    public void ZacznijOdNowa() {
        // Needs Bankrupt.instancja to be assigned before this button is used.
        Bankrupt.instancja.OKNOBankructwo.SetActive(true);
    }

    /// <summary>
    /// Otwiera okno.
    /// </summary>
    public void OtworzOkno() { // uzywane
        Okno.SetActive(true);
        // Each time the window opens, an icon is shown when its setting is stored as "tak",
        // meaning off.
        if (PlayerPrefs.GetString("wylaczonyDzwiek") == "tak")
        {
            IkonaWylaczonegoDzwieku.SetActive(true);
        }
        else
        {
            IkonaWylaczonegoDzwieku.SetActive(false);
        }
           
        if (PlayerPrefs.GetString("wylaczonaMuzyka") == "tak")
        {
            IkonaWylaczonejMuzyki.SetActive(true);
        }
        else
        {
            IkonaWylaczonejMuzyki.SetActive(false);
        }
    }

    /// <summary>
    /// Zamyka grę.
    /// </summary>
    public void CloseApplication() { // uzywane
        Application.Quit();
    }

    private void Start() {
        Instancja = this;
        // The one-second delay lets the language fields below be loaded from PlayerPrefs before
        // Jezyk reads them, while WyswietlDzwiekMuzyke runs immediately.
        Invoke("WyswietlJezyk", 1F);
        WyswietlDzwiekMuzyke();
        Invoke("CzyOtworzycOkno", 1F);

        // An empty saved value is treated like a missing key, so it also counts as no choice.
        jezykNieWybrany = !PlayerPrefs.HasKey("wybranyJezyk") || PlayerPrefs.GetString("wybranyJezyk") == string.Empty;
        if (!jezykNieWybrany)
        {
            wybranyJezyk = PlayerPrefs.GetString("wybranyJezyk");
        }
    }
}
