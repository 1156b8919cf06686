/*
 * Drives one workstation slot in the staff panel: it shows either an empty slot or the worker
 * assigned to it, and runs that worker's training countdown. WyswietlStanowisko finds the worker
 * in DzialPersonalny.BBAB.AAAAB by station type and id and passes it to
 * WyswietlInformacjePracownika. That method sets daneAktywnegoPracownika and turns the timer on
 * when a saved "-KoniecBadania" string exists. Update then counts down each frame. When time runs
 * out it applies the training bonus, saves through PlayerPrefs and redraws the slot. UI parts not
 * set in the inspector are found by fixed child indexes, so the prefab hierarchy must keep that
 * shape.
 */
using System;
using States;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Stanowisko : MonoBehaviour
{
    public string typStanowiska;
    public Text nazwa;

    public int poziomStanowiska;
    public int id;
    public GameObject sekcjaPusta;
    public GameObject sekcjaPracownika;
    public Text imieNazwiskoPracownika;
    public Text szkoleniaPracownika;
    public TextMeshProUGUI wydajnoscPracownika;
    public Text cechaPracownika;
    public GameObject ikonaCechy;
    public Image obrazekCechy;
    public Image ikonaOsoby;
    public PracownikDane daneAktywnegoPracownika;
    /// <summary>
    /// Found lazily in Update, at the same child path that Start clears.
    /// </summary>
    Text textCzasDoKoncaSzkolenia;
    /// <summary>
    /// True while the active worker has a saved training end time. It drives the countdown and
    /// locks the hire and train buttons.
    /// </summary>
    bool PokazujTimer;
    public DateTime czasSkonczeniaSzkolenia;
    public Stand standAktualny;
    public Button button;
    public Slider sliderPostepu;
    public Text TekstIloscDniPracy;
    Text tekstPreferencji;
    public GameObject upomnienie;
    /// <summary>
    /// Makes sure ikonaOsoby is swapped for its child image only once. A second swap would step one
    /// level deeper each time.
    /// </summary>
    bool pobranoIkoneOsoby;
    public Image ikonaPreferencji;
    public Button zatrudnij;
    public Button przeszkol;

    void Start()
    {
        nazwa.text = Tlumaczenia.instancja.Tlumaczenie(typStanowiska, null);
        gameObject.transform.GetChild(2).GetChild(12).GetChild(2).GetComponent<Text>().text = String.Empty;
        if (ikonaPreferencji == null)
            ikonaPreferencji = transform.GetChild(2).GetChild(12).GetChild(0).GetComponent<Image>();
        // These always overwrite any inspector value, because Update uses both buttons without a
        // null check.
        zatrudnij = transform.GetChild(2).GetChild(6).GetComponent<Button>();
        przeszkol = transform.GetChild(2).GetChild(7).GetComponent<Button>();
    }

    void Update()
    {
        if (daneAktywnegoPracownika != null)
        {
            // Copied every frame, so the slider follows experience changes made anywhere.
            sliderPostepu.value = daneAktywnegoPracownika.doswiadczenie;
        }

        if (textCzasDoKoncaSzkolenia == null)
            textCzasDoKoncaSzkolenia = gameObject.transform.GetChild(2).GetChild(12).GetChild(2).GetComponent<Text>();
        if (PokazujTimer)
        {
            // The remaining time is divided by BBAB before display. For example, 3600 remaining
            // seconds with BBAB = 2 shows "0h 30m". Hours is the 0–23 component, so whole days are
            // dropped.
            TimeSpan trwanieSzkolenia = czasSkonczeniaSzkolenia - PanelLiczniki.BAB.ABAB;
            TimeSpan trwanieSzkoleniaDoPrzedstawienia =
                TimeSpan.FromSeconds(trwanieSzkolenia.TotalSeconds / PanelLiczniki.BAB.BBAB);
            textCzasDoKoncaSzkolenia.text = Tlumaczenia.instancja.Tlumaczenie("Trwa szkolenie:", null) + " [ " +
                                            trwanieSzkoleniaDoPrzedstawienia.Hours.ToString() + "h " +
                                            trwanieSzkoleniaDoPrzedstawienia.Minutes.ToString("D2") + "m ]";
            // Runs once per training, because it clears PokazujTimer and the saved end time.
            if (trwanieSzkolenia.Ticks <= 0)
            {
                PokazujTimer = false;
                // A per-worker counter keyed by indeks, read back with a default of 0.
                PlayerPrefs.SetInt("Pracownik Szkolenie " + daneAktywnegoPracownika.indeks,
                    PlayerPrefs.GetInt("Pracownik Szkolenie " + daneAktywnegoPracownika.indeks, 0) + 1);
                PlayerPrefs.SetInt("Reklama szkolenie " + daneAktywnegoPracownika.indeks.ToString(), 0);
                PokazujTimer = false;
                // Clearing this key stops the WyswietlInformacjePracownika call below from turning
                // the timer back on.
                PlayerPrefs.SetString("Pracownik " + daneAktywnegoPracownika.indeks.ToString() + "-KoniecBadania",
                    String.Empty);
                PlayerPrefsManager.Save();
                string szkolenieAktywne = PlayerPrefs.GetString(
                    "Pracownik " + daneAktywnegoPracownika.indeks.ToString() + "-Szkolenie", String.Empty);
                // Matches by substring, so one stored value can grant more than one bonus. The
                // mapping is jakosc→premiaOdczyt, szybkosc→premiaWartosc,
                // wytrzymalosc→premiaSzybkosc.
                if (szkolenieAktywne.Contains("jakosc"))
                    daneAktywnegoPracownika.premiaOdczyt += 5;
                if (szkolenieAktywne.Contains("szybkosc"))
                    daneAktywnegoPracownika.premiaWartosc += 5;
                if (szkolenieAktywne.Contains("wytrzymalosc"))
                    daneAktywnegoPracownika.premiaSzybkosc += 5;
                // Exact equality: the achievement fires only on the training that brings all three
                // to exactly 100.
                if (daneAktywnegoPracownika.premiaOdczyt == 100 && daneAktywnegoPracownika.premiaWartosc == 100 &&
                    daneAktywnegoPracownika.premiaSzybkosc == 100)
                {
                    Osiagniecia.instancja.DodajIlosc("Wymaksuj pracownika wybitnego", 1L);
                }

                // Uses up one available training and marks the worker as not employed. This is
                // saved before the stations are rebuilt, so the rebuild sees the new state.
                daneAktywnegoPracownika.wiedza--;
                daneAktywnegoPracownika.zatrudniony = false;
                daneAktywnegoPracownika.ZapiszPracownikaDoPlayerPrefs();
                DzialPersonalny.BBAB.ZmienPracownikowNaStanowiskach();
                Osiagniecia.instancja.DodajIlosc("Przeszkól pracowników x razy", 1L);
                DzialPersonalny.BBAB.ZmienPracownikowNaStanowiskach();
                WyswietlInformacjePracownika(daneAktywnegoPracownika);
                Statystyki.AAAAAB.SzkolenieSkonczone();
            }

            // The slot's hire and train buttons stay locked for the whole countdown. In the else
            // branch they are unlocked every frame.
            zatrudnij.interactable = false;
            przeszkol.interactable = false;
        }
        else
        {
            zatrudnij.interactable = true;
            przeszkol.interactable = true;
            textCzasDoKoncaSzkolenia.text = String.Empty;
        }
    }

    public void WyswietlStanowisko()
    {
        bool znalezionoPracownika = false;
        // Only the first worker matching both type and id is shown.
        foreach (Zatrudniony zatrudniony in DzialPersonalny.BBAB.AAAAB)
        {
            if (zatrudniony.typStanowiska == typStanowiska && zatrudniony.idStanowiska == id)
            {
                sekcjaPusta.SetActive(false);
                sekcjaPracownika.SetActive(true);
                WyswietlInformacjePracownika(zatrudniony.pracownikDane);
                znalezionoPracownika = true;
                break;
            }
        }

        if (!znalezionoPracownika)
        {
            sekcjaPusta.SetActive(true);
            sekcjaPracownika.SetActive(false);
            // An empty slot can't start hiring while its stand is Broken or Upgrading. With no
            // stand assigned, the button stays enabled.
            if (standAktualny != null &&
                (standAktualny.state == StandState.Broken || standAktualny.state == StandState.Upgrading))
            {
                button.interactable = false;
            }
            else
            {
                button.interactable = true;
            }
        }
    }

    public void WyswietlInformacjePracownika(PracownikDane pracownikDane)
    {
        // Update reads this reference for the slider and the timer.
        daneAktywnegoPracownika = pracownikDane;
        imieNazwiskoPracownika.text = pracownikDane.imie;
        // Konserwator stations show no training count.
        if (typStanowiska == "Konserwator")
        {
            szkoleniaPracownika.text = String.Empty;
        }
        else
        {
            szkoleniaPracownika.text =
                Tlumaczenia.instancja.Tlumaczenie("Dostępne szkolenia:", null) + " " + pracownikDane.wiedza.ToString();
        }

        wydajnoscPracownika.text = pracownikDane.dokladnoscWartosc.ToString() + " " + Gra.abs.AABAB;
        // ikonaOsoby starts as the container and becomes its child at index 1 on the first call.
        if (!pobranoIkoneOsoby)
        {
            pobranoIkoneOsoby = true;
            ikonaOsoby = ikonaOsoby.transform.GetChild(1).GetComponent<Image>();
        }

        // A cecha of "Konserwator" wins first. After that, noTime 7 picks ABAAAB, and anything
        // else picks AABAAB.
        if (daneAktywnegoPracownika.cecha == "Konserwator")
        {
            ikonaOsoby.sprite = DzialPersonalny.BBAB.BBAAAB;
        }
        else if (daneAktywnegoPracownika.noTime == 7)
        {
            ikonaOsoby.sprite = DzialPersonalny.BBAB.ABAAAB;
        }
        else
        {
            ikonaOsoby.sprite = DzialPersonalny.BBAB.AABAAB;
        }

        // noTime is passed as the trait code and dokladnosc picks the icon variant.
        WyswietlCeche(pracownikDane.noTime, pracownikDane.dokladnosc);
        // Each premiaOdczyt point adds about 1/15 of an hour. For example, maxDoswiadczenie 8 and
        // premiaOdczyt 5 give about 8.33 h, shown as "8:20h". Minutes are not zero-padded and
        // whole days are dropped.
        TimeSpan premiaOdSpelnionychCel = TimeSpan.FromHours(pracownikDane.maxDoswiadczenie +
                                                             (daneAktywnegoPracownika.premiaOdczyt * 0.06666667f));
        TekstIloscDniPracy.text = Tlumaczenia.instancja.Tlumaczenie("Może pracować:", null) + " [" +
                                 premiaOdSpelnionychCel.Hours + ":" +
                                 premiaOdSpelnionychCel.Minutes + "h]";
        // Found once, next to cechaPracownika's parent, then reused.
        if (tekstPreferencji == null)
            tekstPreferencji = cechaPracownika.transform.parent.GetChild(1).GetChild(2).gameObject.GetComponent<Text>();
        tekstPreferencji.text = pracownikDane.efektywnosc + "%";

        // A stored end time restores the countdown after a reload. An empty string means no
        // training is running.
        if (PlayerPrefs.GetString("Pracownik " + daneAktywnegoPracownika.indeks.ToString() + "-KoniecBadania") !=
            string.Empty)
        {
            PokazujTimer = true;
            czasSkonczeniaSzkolenia = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("Pracownik " +
                daneAktywnegoPracownika.indeks.ToString() + "-KoniecBadania"));
        }
        else
        {
            PokazujTimer = false;
        }
    }

    /// <summary>
    /// Shows tutorial step 9 first, then opens hiring for this station's type and level.
    /// </summary>
    public void Zatrudnij()
    {
        Samouczek.Instance.WlaczSamouczek("Cecha pracownika oznacza jego mocne strony. Weź je pod uwagę przeglądając listę kandydatów.",
            9);
        DzialPersonalny.BBAB.WlaczZatrudnianie(typStanowiska, poziomStanowiska);
    }

    /// <summary>
    /// cecha selects the trait label. Code 2 shows an icon instead of text, with ktoraIkona 1, 2 or
    /// any other value picking the sprite. Codes outside 1–6 show "Emeryt".
    /// </summary>
    void WyswietlCeche(int cecha, int ktoraIkona)
    {
        cechaPracownika.gameObject.SetActive(true);
        ikonaCechy.SetActive(false);
        // A Konserwator station always shows the Konserwator trait and hides upomnienie, whatever
        // the code is.
        if (typStanowiska == "Konserwator")
        {
            cechaPracownika.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " +
                                   Tlumaczenia.instancja.Tlumaczenie("Konserwator", null);
            upomnienie.SetActive(false);
        }
        else
        {
            // upomnienie is shown for every station that is not a Konserwator.
            upomnienie.SetActive(true);
            if (cecha == 1)
            {
                cechaPracownika.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " +
                                       Tlumaczenia.instancja.Tlumaczenie("Szybkość", null);
            }
            else if (cecha == 2)
            {
                cechaPracownika.gameObject.SetActive(false);
                ikonaCechy.SetActive(true);
                if (ktoraIkona == 1)
                {
                    obrazekCechy.sprite = PanelLiczniki.BAB.ABB;
                }
                else if (ktoraIkona == 2)
                {
                    obrazekCechy.sprite = PanelLiczniki.BAB.BBB;
                }
                else
                {
                    obrazekCechy.sprite = PanelLiczniki.BAB.AAAB;
                }
            }
            else if (cecha == 3)
            {
                cechaPracownika.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " +
                                       Tlumaczenia.instancja.Tlumaczenie("Wytrzymałość", null);
            }
            else if (cecha == 4)
            {
                cechaPracownika.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " +
                                       Tlumaczenia.instancja.Tlumaczenie("Precyzyjność", null);
            }
            else if (cecha == 5)
            {
                cechaPracownika.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " +
                                       Tlumaczenia.instancja.Tlumaczenie("Lojalność", null);
            }
            else if (cecha == 6)
            {
                cechaPracownika.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " +
                                       Tlumaczenia.instancja.Tlumaczenie("Wybitny", null);
            }
            else
            {
                cechaPracownika.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " +
                                       Tlumaczenia.instancja.Tlumaczenie("Emeryt", null);
            }
        }
    }
}
