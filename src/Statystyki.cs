/*
 * Runs the worker statistics panel: it shows three stat sliders, sets each stat's cap from the
 * worker's trait, and runs timed trainings that add 5 to randomly chosen stats. Szkol picks the
 * stats and stores them with an end time in PlayerPrefs under the worker's indeks. Update turns
 * the remaining time into slider progress, a crystal price and button states; when progress
 * reaches 1 it applies the gains and calls SzkolenieSkonczone to refresh the panel. Watching an ad
 * (SkrocSzkolenie) or paying crystals (SkrocSzkolenieKrysztaly) moves the stored end time earlier.
 * WlaczStatysyki must run first, because it sets BBB and the caps that the other methods read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;
using TMPro;


public class Statystyki : MonoBehaviour
{
    public Text A;
    public Text B;

    public TextMeshProUGUI AB;
    public Text BB;

    public GameObject AAB;
    public Image BAB;
    public Image ABB;

    [HideInInspector]
    public PracownikDane BBB;

    public GameObject AAAB;

    public Slider BAAB;
    public Slider ABAB;
    public Slider BBAB;

    public GameObject AABB;
    public GameObject BABB;
    public GameObject ABBB;
    public GameObject BBBB;

    /// <summary>
    /// End of the current training, persisted under "Pracownik {indeks}-KoniecBadania". An empty
    /// stored string means no training is running.
    /// </summary>
    private DateTime koniecSzkolenia;
    /// <summary>
    /// Gates all the per-frame work in Update. It is set by WlaczStatysyki and Szkol, and cleared
    /// when a training completes.
    /// </summary>
    private bool trwaSzkolenie;

    [HideInInspector]
    public bool blokada;

    public Slider ABAAB;
    public Text BBAAB;

    public GameObject AABAB;
    public GameObject BABAB;
    public GameObject ABBAB;
    public GameObject BBBAB;

    public GameObject AAABB;
    public GameObject BAABB;

    /// <summary>
    /// Space-separated stat names chosen by Szkol, for example "jakosc szybkosc ". Readers test
    /// membership with Contains, so the trailing spaces do no harm.
    /// </summary>
    private string szkoloneCechy;

    /// <summary>
    /// Stat caps written by WyswietlCeche. The default is 50, raised to 100 or dropped to 0
    /// depending on the trait.
    /// </summary>
    private int maksJakosc;
    private int maksSzybkosc;
    private int maksWytrzymalosc;

    public Button ABBBB;

    /// <summary>
    /// Cached count of completed trainings from "Pracownik Szkolenie {indeks}". Duration and price
    /// use it plus one, which is the number of the training in progress or the next one.
    /// </summary>
    private int liczbaSzkolen;

    public static Statystyki AAAAAB;

    public GameObject BAAAAB;
    public GameObject ABAAAB;
    public GameObject BBAAAB;

    public Text AABAAB;
    public Button BABAAB;

    public Text ABBAAB;
    public Button BBBAAB;

    /// <summary>
    /// Skracamy szkolenie o 45% pełnego czasu szkolenia
    /// </summary>
    public void DodajGodziny()
    {
        // Subtracts 45% of the full scaled duration. Two ads therefore remove 90%. The new time is
        // saved at once, so the shortening survives reopening the panel.
        koniecSzkolenia = koniecSzkolenia.AddHours(-1 * (CzasSzkolenia(PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0) + 1) * PanelLiczniki.BAB.BBAB * 0.450f));
        PlayerPrefs.SetString("Pracownik " + BBB.indeks + "-KoniecBadania", Gra.abs.ZamienDateNaString(koniecSzkolenia));
        PlayerPrefsManager.Save();
    }

    /// <summary>
    /// Blokujemy guzik szkolenia, gdy pracownik osiągnął maksimum cech lub nie ma dostępnych szkoleń
    /// </summary>
    public void CzyMozeSieSzkolicDalej()
    {
        // The button is blocked when every stat is at its cap or when BBB.wiedza (the trainings still
        // available) is 0. && binds tighter than ||, so either condition alone blocks it.
        if (BBB.premiaOdczyt == maksJakosc && BBB.premiaWartosc == maksSzybkosc && BBB.premiaSzybkosc == maksWytrzymalosc || BBB.wiedza == 0)
        {
            ABBBB.interactable = false;
        }
        else
        {
            ABBBB.interactable = true;
        }
        SliderPraweKoncowki();
    }

    /// <summary>
    /// Activates the marker next to each slider whose value has hit 100, and hides it otherwise.
    /// </summary>
    private void SliderPraweKoncowki()
    {
        if (BAAB.value == 100)
        {
            BAAAAB.SetActive(true);
        }
        else
        {
            BAAAAB.SetActive(false);
        }

        if (ABAB.value == 100)
        {
            ABAAAB.SetActive(true);
        }
        else
        {
            ABAAAB.SetActive(false);
        }

        if (BBAB.value == 100)
        {
            BBAAAB.SetActive(true);
        }
        else
        {
            BBAAAB.SetActive(false);
        }
    }

    private void WylaczStrzalki()
    {
        ABBAB.SetActive(false);
        // Resets AB to the RGB 70,77,93 colour. WlaczStrzalki switches it to green only for
        // workers whose noTime is not 5.
        AB.color = new Color(70f / 255f, 77f / 255f, 93f / 255f);
        BBBAB.SetActive(false);
        AAABB.SetActive(false);
        BAABB.SetActive(false);
    }

    /// <summary>
    /// Shows an arrow for each stat named in szkoloneCechy. The callers hide all arrows first
    /// through WylaczStrzalki, so stale ones do not remain.
    /// </summary>
    private void WlaczStrzalki()
    {
        if (szkoloneCechy.Contains("jakosc"))
        {
            BBBAB.SetActive(true);
        }
        if (szkoloneCechy.Contains("szybkosc"))
        {
            AAABB.SetActive(true);
        }
        if (szkoloneCechy.Contains("wytrzymalosc"))
        {
            BAABB.SetActive(true);
        }

        if (BBB.noTime != 5)
        {
            ABBAB.SetActive(true);
            AB.color = new Color(46f / 255f, 191f / 255f, 0f);
        }
    }

    public void SkrocSzkolenieKrysztaly()
    {
        // Moves the end back by the whole scaled duration, so the remaining time is zero or less
        // and Update completes the training on its next frame while the panel is active.
        koniecSzkolenia = koniecSzkolenia.AddHours(-1 * (CzasSzkolenia(PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0) + 1) * PanelLiczniki.BAB.BBAB));
        PlayerPrefs.SetString("Pracownik " + BBB.indeks + "-KoniecBadania", Gra.abs.ZamienDateNaString(koniecSzkolenia));
        PlayerPrefsManager.Save();

        // The price is based on ABAAB.value, which Update has not yet recomputed for the shifted
        // end time. It therefore charges for the progress as it stood before this call.
        Gra.abs.PayWithCrystals(IloscKrysztalow(PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0) + 1, 1 - ABAAB.value), false, false);
        AnimacjaPlatnosci.Instance.WlaczAnimacje(IloscKrysztalow(PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0) + 1, 1 - ABAAB.value).ToString(), Color.red, false);
    }

    public void ZamknijStatystyki()
    {
        AAAB.SetActive(false);

        // Redraws every workstation, because the training state of a worker can change what those
        // stations display.
        foreach (Stanowisko stanowisko in DzialPersonalny.BBAB.ABABB)
        {
            stanowisko.WyswietlStanowisko();
        }
    }

    /// <summary>
    /// Wyświetlamy cechę pracownika i ustalamy maksymalne poziomy jego statystyk
    /// </summary>
    private void WyswietlCeche(int cecha, int ikona)
    {
        BB.gameObject.SetActive(true);
        AAB.SetActive(false);

        // Every trait starts from caps of 50, and only some branches raise them. The caps must be
        // set before CzyMozeSieSzkolicDalej or Szkol compare against them.
        maksJakosc = 50;
        maksSzybkosc = 50;
        maksWytrzymalosc = 50;

        if (cecha == 1)
        {
            BB.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Szybkość", null);

            BABB.SetActive(false);

            maksSzybkosc = 100;
        }
        else if (cecha == 2)
        {
            // Trait 2 shows an icon instead of the text label, and its caps stay at 50 for all
            // three stats.
            BB.gameObject.SetActive(false);
            AAB.SetActive(true);

            if (ikona == 1)
            {
                BAB.sprite = PanelLiczniki.BAB.ABB;
            }
            else if (ikona == 2)
            {
                BAB.sprite = PanelLiczniki.BAB.BBB;
            }
            else
            {
                BAB.sprite = PanelLiczniki.BAB.AAAB;
            }
        }
        else if (cecha == 3)
        {
            BB.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Wytrzymałość", null);

            ABBB.SetActive(false);

            maksWytrzymalosc = 100;
        }
        else if (cecha == 4)
        {
            BB.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Precyzyjność", null);

            AABB.SetActive(false);

            maksJakosc = 100;
        }
        else if (cecha == 5)
        {
            BB.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Lojalność", null);
        }
        else if (cecha == 6)
        {
            BB.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Wybitny", null);

            AABB.SetActive(false);
            BABB.SetActive(false);
            ABBB.SetActive(false);

            maksJakosc = 100;
            maksSzybkosc = 100;
            maksWytrzymalosc = 100;
        }
        else
        {
            BB.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Emeryt", null);

            // A cap of 0 means premiaSzybkosc < maksWytrzymalosc is never true, so Szkol never
            // picks "wytrzymalosc" at random for this trait.
            maksWytrzymalosc = 0;

            BBBB.SetActive(true);
            ABBB.SetActive(false);
        }
    }

    /// <summary>
    /// The multiplier depends on the training number A: 2 for 1–6, 5 for 7–10, and 10 otherwise. It
    /// is scaled by B, the fraction still remaining. Convert.ToInt32 rounds half to even, so A=8
    /// with B=0.5 gives 2.5, which rounds to 2. A=3 with B=0.1 gives 0.2, which rounds to 0 and is
    /// clamped up to 1. The result always lies between 1 and 10.
    /// </summary>
    public int IloscKrysztalow(int A, float B)
    {
        int mnoznik = 0;
        if (A >= 1 && A <= 6)
        {
            mnoznik = 2;
        }
        else if (A >= 7 && A <= 10)
        {
            mnoznik = 5;
        }
        else
        {
            mnoznik = 10;
        }
        return Mathf.Clamp(Convert.ToInt32(mnoznik * B), 1, 10);
    }

    private void Start()
    {
        // Publishes this instance through a static field; a later Start overwrites it.
        AAAAAB = this;
    }

    public void WlaczStatysyki()
    {
        Samouczek.Instance.WlaczOpisZakladki(1);

        AAAB.SetActive(true);
        // The clicked button's grandparent must carry a Stanowisko component, and its active
        // worker becomes BBB for every other method here.
        BBB = EventSystem.current.currentSelectedGameObject.transform.parent.transform.parent.gameObject.GetComponent<Stanowisko>().daneAktywnegoPracownika;
        A.text = BBB.imie;
        if (BBB.cecha == "Konserwator")
        {
            ABB.sprite = DzialPersonalny.BBAB.BBAAAB;
        }
        else if (BBB.noTime == 7)
        {
            ABB.sprite = DzialPersonalny.BBAB.ABAAAB;
        }
        else
        {
            ABB.sprite = DzialPersonalny.BBAB.AABAAB;
        }
        WyswietlStatystykiPracownika();

        // These objects are re-enabled before WyswietlCeche, because WyswietlCeche hides some of
        // them depending on the trait; skipping this step would leave them hidden from the
        // previous worker.
        AABB.SetActive(true);
        BABB.SetActive(true);
        ABBB.SetActive(true);
        BBBB.SetActive(false);

        WylaczStrzalki();

        // The arguments are noTime as the trait and dokladnosc as the icon choice. This must
        // precede CzyMozeSieSzkolicDalej and the MAX check, which both read the caps set here.
        WyswietlCeche(BBB.noTime, BBB.dokladnosc);

        if (PlayerPrefs.GetString("Pracownik " + BBB.indeks + "-KoniecBadania") != string.Empty)
        {
            trwaSzkolenie = true;

            AABAB.SetActive(false);
            BABAB.SetActive(true);

            szkoloneCechy = PlayerPrefs.GetString("Pracownik " + BBB.indeks + "-Szkolenie", string.Empty);
            WlaczStrzalki();

            koniecSzkolenia = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("Pracownik " + BBB.indeks + "-KoniecBadania"));
        }
        else
        {
            trwaSzkolenie = false;
            AABAB.SetActive(true);
            BABAB.SetActive(false);
        }
        liczbaSzkolen = PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0);

        CzyMozeSieSzkolicDalej();
        // Converts the base hours of the next training to whole minutes. For the first training,
        // 0.0833333 × 60 = 4.99999, which rounds to 5, so the label reads "0h 05m".
        TimeSpan czas = new TimeSpan(0, Convert.ToInt32(CzasSzkolenia(liczbaSzkolen + 1) * 60f), 0);
        ABBAAB.text = Tlumaczenia.instancja.Tlumaczenie("Szkól", null) + " [ " + czas.Hours + "h " + czas.Minutes.ToString("D2") + "m  ]";

        // When all three stats already sit at their caps, "MAX" replaces the duration label.
        if (BBB != null && BBB.premiaOdczyt == maksJakosc && BBB.premiaWartosc == maksSzybkosc && BBB.premiaSzybkosc == maksWytrzymalosc)
        {
            ABBAAB.text = "MAX";
        }
    }

    public void WyswietlStazPracownika()
    {
        B.text = Tlumaczenia.instancja.Tlumaczenie("Dostępne szkolenia:", null) + " " + BBB.wiedza;
    }

    /// <summary>
    /// Skracamy szkolenie po obejrzeniu reklamy
    /// </summary>
    public void SkrocSzkolenie()
    {
        Reklamy.Instance.WyswietlReklame();
        DodajGodziny();
        // Counts ads per worker. Update disables the ad button once this counter reaches 2, and it
        // is reset to 0 when the training completes.
        PlayerPrefs.SetInt("Reklama szkolenie " + BBB.indeks, PlayerPrefs.GetInt("Reklama szkolenie " + BBB.indeks, 0) + 1);
        PlayerPrefsManager.Save();
    }

    /// <summary>
    /// Rozpoczynamy szkolenie i losujemy cechy, które zostaną podniesione
    /// </summary>
    public void Szkol()
    {
        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        {
            Analytics.CustomEvent("Szkolenie pracownika");

            // The "tak" flag makes the "Pracownik szkolony" event fire once per worker indeks,
            // while "Szkolenie pracownika" fires on every training.
            if (PlayerPrefs.GetString("Pracownik szkolony " + BBB.indeks) != "tak")
            {
                Analytics.CustomEvent("Pracownik szkolony");
                PlayerPrefs.SetString("Pracownik szkolony " + BBB.indeks, "tak");
                PlayerPrefs.Save();
            }
        }

        BBB.zatrudniony = true;
        BBB.ZapiszPracownikaDoPlayerPrefs();
        AABAB.SetActive(false);
        BABAB.SetActive(true);

        // The end equals PanelLiczniki.BAB.ABAB plus the next training's hours times
        // PanelLiczniki.BAB.BBAB. Update measures progress against that same product.
        koniecSzkolenia = PanelLiczniki.BAB.ABAB.AddHours(CzasSzkolenia(PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0) + 1) * PanelLiczniki.BAB.BBAB);

        szkoloneCechy = string.Empty;

        // Each stat below its cap is picked independently with a probability of one half, so
        // anywhere from zero to three stats may be chosen.
        if (UnityEngine.Random.Range(0f, 1f) < 0.5f && BBB.premiaOdczyt < maksJakosc)
        {
            szkoloneCechy += "jakosc ";
        }

        if (UnityEngine.Random.Range(0f, 1f) < 0.5f && BBB.premiaWartosc < maksSzybkosc)
        {
            szkoloneCechy += "szybkosc ";
        }

        if (UnityEngine.Random.Range(0f, 1f) < 0.5f && BBB.premiaSzybkosc < maksWytrzymalosc)
        {
            szkoloneCechy += "wytrzymalosc";
        }

        // If no stat was picked, this fallback chooses one stat uniformly from those not equal to
        // their caps, so every training raises at least one stat.
        if (szkoloneCechy == string.Empty)
        {
            List<string> cechy = new List<string>
            {
            "jakosc",
            "szybkosc",
            "wytrzymalosc"
            };

            if (BBB.premiaOdczyt == maksJakosc)
            {
                cechy.Remove("jakosc");
            }
            if (BBB.premiaWartosc == maksSzybkosc)
            {
                cechy.Remove("szybkosc");
            }
            if (BBB.premiaSzybkosc == maksWytrzymalosc)
            {
                cechy.Remove("wytrzymalosc");
            }

            int wylosowana = UnityEngine.Random.Range(0, cechy.Count);
            szkoloneCechy += cechy[wylosowana];
        }

        WlaczStrzalki();
        trwaSzkolenie = true;

        // Both the chosen stats and the end time are persisted, so reopening the panel through
        // WlaczStatysyki restores the arrows and the countdown.
        PlayerPrefs.SetString("Pracownik " + BBB.indeks + "-Szkolenie", szkoloneCechy);
        PlayerPrefs.SetString("Pracownik " + BBB.indeks + "-KoniecBadania", Gra.abs.ZamienDateNaString(koniecSzkolenia));
        PlayerPrefsManager.Save();

        DzialPersonalny.BBAB.ZmienPracownikowNaStanowiskach();
        liczbaSzkolen = PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0);
    }

    public void SzkolenieSkonczone()
    {
        trwaSzkolenie = false;
        ABAAB.value = 0f;
        AABAB.SetActive(true);
        BABAB.SetActive(false);

        WyswietlStatystykiPracownika();

        WylaczStrzalki();

        AB.text = BBB.dokladnoscWartosc + " " + Gra.abs.AABAB;
        CzyMozeSieSzkolicDalej();

        DzialPersonalny.BBAB.ZmienPracownikowNaStanowiskach();

        liczbaSzkolen = PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0);
        TimeSpan czas = new TimeSpan(0, Convert.ToInt32(CzasSzkolenia(liczbaSzkolen + 1) * 60f), 0);
        ABBAAB.text = Tlumaczenia.instancja.Tlumaczenie("Szkól", null) + " [ " + czas.Hours + "h " + czas.Minutes.ToString("D2") + "m  ]";

        if (BBB != null && BBB.premiaOdczyt == maksJakosc && BBB.premiaWartosc == maksSzybkosc && BBB.premiaSzybkosc == maksWytrzymalosc)
        {
            ABBAAB.text = "MAX";
        }
    }

    private void Update()
    {
        if (trwaSzkolenie)
        {
            TimeSpan pozostalo = koniecSzkolenia - PanelLiczniki.BAB.ABAB;

            // The remaining minutes are divided by the same factor that scaled the duration, so
            // the countdown is in the units of the "Szkól" label. A third of the scaled time left
            // shows as a third of the base duration.
            TimeSpan pozostaloWyswietlane = new TimeSpan(0, Convert.ToInt32(pozostalo.TotalMinutes / PanelLiczniki.BAB.BBAB), 0);

            // Progress is 1 minus the fraction of the scaled duration still remaining.
            // liczbaSzkolen is not incremented until completion, so this uses the same training
            // number as Szkol did.
            double postep = 1 - pozostalo.TotalHours / (CzasSzkolenia(liczbaSzkolen + 1) * PanelLiczniki.BAB.BBAB);
            ABAAB.value = (float)postep;

            BBAAB.text = Tlumaczenia.instancja.Tlumaczenie("Trwa szkolenie:", null) + " [ " + pozostaloWyswietlane.Hours + "h " + pozostaloWyswietlane.Minutes.ToString("D2") + "m ]";

            // The price falls as progress rises; see IloscKrysztalow for the rounding and the
            // range from 1 to 10.
            int cena = IloscKrysztalow(liczbaSzkolen + 1, 1f - ABAAB.value);

            if (Gra.abs.B >= cena)
            {
                BABAAB.interactable = true;
            }
            else
            {
                BABAAB.interactable = false;
            }
            AABAAB.text = cena.ToString();

            if (!Reklamy.Instance.CzyMogeWyswietlicReklame() || PlayerPrefs.GetInt("Reklama szkolenie " + BBB.indeks, 0) == 2)
            {
                BBBAAB.interactable = false;
            }
            else
            {
                BBBAAB.interactable = true;
            }

            // Completion also requires the panel to be active. While the panel is hidden the
            // training stays pending, even past its end time, until the panel is opened again.
            if (ABAAB.value >= 1f && AAAB.activeInHierarchy)
            {
                trwaSzkolenie = false;
                PlayerPrefs.SetInt("Pracownik Szkolenie " + BBB.indeks, PlayerPrefs.GetInt("Pracownik Szkolenie " + BBB.indeks, 0) + 1);
                PlayerPrefs.SetInt("Reklama szkolenie " + BBB.indeks, 0);

                // Clearing the end key marks the worker as not training for later WlaczStatysyki
                // calls.
                PlayerPrefs.SetString("Pracownik " + BBB.indeks + "-KoniecBadania", string.Empty);
                PlayerPrefsManager.Save();

                // The stats are read back from PlayerPrefs rather than from szkoloneCechy,
                // matching what Szkol stored. Each named stat gains 5.
                string cechy = PlayerPrefs.GetString("Pracownik " + BBB.indeks + "-Szkolenie", string.Empty);

                if (cechy.Contains("jakosc"))
                {
                    BBB.premiaOdczyt += 5;
                }

                if (cechy.Contains("szybkosc"))
                {
                    BBB.premiaWartosc += 5;
                }

                if (cechy.Contains("wytrzymalosc"))
                {
                    BBB.premiaSzybkosc += 5;
                }

                if (BBB.premiaOdczyt == 100 && BBB.premiaWartosc == 100 && BBB.premiaSzybkosc == 100)
                {
                    Osiagniecia.instancja.DodajIlosc("Wymaksuj pracownika wybitnego", 1);
                }

                // Each completed training uses up one of the trainings in wiedza, and the new
                // value is saved with the worker.
                BBB.wiedza--;
                BBB.zatrudniony = false;
                BBB.ZapiszPracownikaDoPlayerPrefs();
                DzialPersonalny.BBAB.ZmienPracownikowNaStanowiskach();

                Osiagniecia.instancja.DodajIlosc("Przeszkól pracowników x razy", 1);

                DzialPersonalny.BBAB.ZmienPracownikowNaStanowiskach();
                SzkolenieSkonczone();
            }
        }
    }

    /// <summary>
    /// Czas szkolenia w godzinach dla kolejnego numeru szkolenia
    /// </summary>
    public float CzasSzkolenia(int A)
    {
        // Training 1 takes 0.0833333 hours. Trainings 2–10 each take 1.55 times the previous one,
        // so training 10 is about 0.0833333 × 1.55^9 ≈ 4.30 hours. Training 11 is fixed at 5
        // hours, and each later one adds 0.5 hours, so training 12 takes 5.5 hours. Callers always
        // pass a count plus one.
        if (A == 1)
            return 0.0833333f;

        if (A >= 2 && A <= 10)
            return CzasSzkolenia(A - 1) * 1.55f;

        if (A == 11)
            return 5f;

        return CzasSzkolenia(A - 1) + 0.5f;
    }

    private void WyswietlStatystykiPracownika()
    {
        // Slider values copy the bonus fields directly, so a value of 100 is what
        // SliderPraweKoncowki checks for to show its marker.
        AB.text = BBB.dokladnoscWartosc + " " + Gra.abs.AABAB;
        BAAB.value = BBB.premiaOdczyt;
        ABAB.value = BBB.premiaWartosc;
        BBAB.value = BBB.premiaSzybkosc;
        WyswietlStazPracownika();
    }
}
