/*
 * Runs a persisted three-state cycle for car-production tasks: choosing one of three generated
 * offers, working on the accepted one, then waiting before new offers appear. The current state is
 * a string saved to PlayerPrefs, so a restart resumes the same window. Update polls it every
 * frame: it enables the ad and crystal buttons, detects the end of an accepted task (deadline
 * passed or enough cars produced), and leaves the waiting state once its timer runs out.
 * DodajNoweZadania builds offers from discovered cars and material prices and stores them by
 * number. KoniecZadania pays the reward or reports failure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;
using System;
using UnityEngine;
using UnityEngine.UI;
public class Zadania : MonoBehaviour
{
    public int A;
    /// <summary>
    /// Set to the running instance in Start.
    /// </summary>
    public static Zadania B;
    /// <summary>
    /// Current offers, filled either by DodajNoweZadania or from the "Zadania" key by
    /// WczytajZadaniaZPlayerPrefs.
    /// </summary>
    public List<ZadanieDane> AB;
    /// <summary>
    /// Written as a side effect of OstatnieOfertyZadanSaZbytStare.
    /// </summary>
    public DateTime BB;
    public List<Zadanie> BAB;
    /// <summary>
    /// Number of the accepted task, with 0 meaning none; persisted as "przyjeteZadanie".
    /// </summary>
    public int ABB;
    public Button BBB;
    DateTime dataZmianyZadan; //czas ostatniej zmiany zadań
    public GameObject BAAB;
    public GameObject ABAB;
    public GameObject BBAB;
    public GameObject AABB;
    public Zadanie BABB; // aktualnie przyjęte zadanie
    public Text ABBB;
    public Text BBBB;
    public Text AAAAB;
    DateTime dataKoncaZadania; // czas zakończenia przyjętego zadania
    /// <summary>
    /// Produced-car count for the accepted task, loaded from "iloscWyprodukowanychSamochodow" and
    /// compared with ABABB.iloscSamochodow.
    /// </summary>
    public int ABAAB;
    public Text BBAAB;
    public GameObject AABAB;
    public Text BABAB;
    DateTime czasWyswietleniaNastepnychZadan; // czas wyświetlenia kolejnych zadań
    public Button BBBAB;
    public Button AAABB;
    /// <summary>
    /// Holds one of "zadaniaDoWybrania", "zadanieWybrane" or "ZadanieWykonaneLubNie"; change it
    /// only through ZapiszObecnieWyswietlaneOkno so the saved copy stays in step.
    /// </summary>
    string obecnieWyswietlaneOkno;
    /// <summary>
    /// Data of the accepted task, found by number in WczytajZadanie; Update will not end a task
    /// while this is null.
    /// </summary>
    public ZadanieDane ABABB;
    /// <summary>
    /// Set true just before KoniecZadania, which clears it again on return.
    /// </summary>
    public bool BBABB = false;
    public string AABBB;
    /// <summary>
    /// Guards WlaczAnimacje against overlapping runs, whose offsets would otherwise add up.
    /// </summary>
    bool animacjaTrwa = false;
    public RectTransform ABBBB;
    public RectTransform BBBBB;
    private List<string> odblokowaneSamochody = new List<string>();

    void Start()
    {
        B = this;
        AB = new List<ZadanieDane>();
        ABB = PlayerPrefs.GetInt("przyjeteZadanie");
        ABAAB = PlayerPrefs.GetInt("iloscWyprodukowanychSamochodow", 0);
        obecnieWyswietlaneOkno = PlayerPrefs.GetString("obecnieWyswietlaneOkno", "zadaniaDoWybrania");
        dataKoncaZadania = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("dataKoncaZadania"));
        czasWyswietleniaNastepnychZadan = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("czasWyswietleniaNastepnychZadan"));
        // Invoked by name one second later, so renaming WczytajZadanie also requires changing this
        // string.
        Invoke("WczytajZadanie", 1);
    }

    private void Update()
    {
        if (obecnieWyswietlaneOkno == "zadaniaDoWybrania")
        {
            if (Reklamy.Instance.CzyMogeWyswietlicReklame())
            {
                // The refresh button needs no accepted task and more than 24 hours between
                // NajblizszePoludnie() and the last refresh; dataZmianyZadan stays at
                // DateTime.MinValue until WlaczZadania loads it.
                if (ABB == 0 && (Gra.abs.NajblizszePoludnie() - dataZmianyZadan).TotalHours > 24)
                {
                    BBB.interactable = true;
                }
                else
                {
                    BBB.interactable = false;
                }
            }
            else
            {
                BBB.interactable = false;
            }
        }
        else if (obecnieWyswietlaneOkno == "ZadanieWykonaneLubNie")
        {
            if (Reklamy.Instance.CzyMogeWyswietlicReklame())
            {
                BBBAB.interactable = true;
            }
            else
            {
                BBBAB.interactable = false;
            }
            // This branch and the "ZadanieWykonaneLubNie" branch below both run in the same frame,
            // because the second check starts a new if chain.
            if (Gra.abs.B >= 5)
            {
                AAABB.interactable = true;
            }
            else
            {
                AAABB.interactable = false;
            }
            
        }

            if (obecnieWyswietlaneOkno == "zadanieWybrane")
        {
            TimeSpan TS = dataKoncaZadania - DateTime.UtcNow;
            // TS.Hours is only the hour component, so 1 day 3 hours shows as "3h".
            AAAAB.text = TS.Hours.ToString() + "h";
            ABBB.text = ABAAB.ToString();
            BBAAB.text = "Testowanie: " + TS.ToString();

            // Leaving this window runs KoniecZadania, which checks the produced count against
            // ABABB.iloscSamochodow again to choose reward or failure; both the deadline passing and reaching
            // the count end up here.
            if (ABABB != null && (TS.TotalHours < 0 || ABAAB >= ABABB.iloscSamochodow)) //minął czas zadania lub ilość wyprodukowanych samochodów osiągnęła wymaganą
            {
                BBABB = true;
                ZapiszObecnieWyswietlaneOkno("ZadanieWykonaneLubNie");
                BBAB.SetActive(false);
                AABAB.SetActive(true);
                // Only the saved values are zeroed here; the ABAAB field still holds the count,
                // because KoniecZadania must compare it before resetting it.
                ABB = 0;
                PlayerPrefs.SetInt("przyjeteZadanie", 0);
                PlayerPrefs.SetInt("iloscWyprodukowanychSamochodow", 0);
                PlayerPrefs.Save();
                string s = PlayerPrefs.GetString("czasWyswietleniaNastepnychZadan");
                KoniecZadania();
                //Czas wyświetlenia kolejnych zadań
                if (s == string.Empty)
                {
                    // The waiting deadline is fixed once and saved, so reopening the window later
                    // does not move it.
                    czasWyswietleniaNastepnychZadan = Gra.abs.NajblizszePoludnie();
                    PlayerPrefs.SetString("czasWyswietleniaNastepnychZadan", Gra.abs.ZamienDateNaString(czasWyswietleniaNastepnychZadan));
                }
                else
                {
                    czasWyswietleniaNastepnychZadan = Gra.abs.ZamienStringNaDate(s);
                }
                PlayerPrefsManager.Save();
            }

        }
        else if (obecnieWyswietlaneOkno == "ZadanieWykonaneLubNie")
        {
            //Czas wyświetlenia kolejnych zadań od wykonanania ostatniego zadania
            TimeSpan T = czasWyswietleniaNastepnychZadan - DateTime.UtcNow;
            // Hours and minutes are bare components with no padding, so 3 h 5 min shows as "3:5h".
            BABAB.text = T.Hours + ":" + T.Minutes + "h";
            if (T.TotalHours < 0)
            {
                AABAB.SetActive(false);
                ZapiszObecnieWyswietlaneOkno("zadaniaDoWybrania");
                // Returning to the choice window reopens the panel, which regenerates offers if
                // none are stored or the stored ones are too old.
                WlaczZadania(false);
                // Clearing this key makes the next task end compute a fresh waiting deadline.
                PlayerPrefs.SetString("czasWyswietleniaNastepnychZadan", string.Empty);
                PlayerPrefsManager.Save();
            }
        }
    }


    void DodajNoweZadania()
    {
        //sprawdz samochody na liście odblokowanych samochodów
        odblokowaneSamochody = new List<string>();
        foreach (Samochod sam in Samochody.instancja.samochody)
        {
            if (sam.ABB == StanSamochodu.Odkryty)
            {
                odblokowaneSamochody.Add(sam.BBB);
            }
        }

        //czyść listę zadań
        AB.Clear();

        for (int i = 0; i < 3; i++)
        {
            // Random.Range(int, int) excludes its maximum, so any index from 0 to Count-1 can be
            // chosen.
            string randomSamochod = odblokowaneSamochody[UnityEngine.Random.Range(0, odblokowaneSamochody.Count)];
            int cenaSurowcow = 0;
            float timer = 0;
            foreach(Samochod sam in Samochody.instancja.samochody)
            {
                if (sam.BBB == randomSamochod)
                {
                    //dodaj zadanie
                    int index = 0;
                    // Each entry of sam.BABB is a material amount matched by position to
                    // Singleton<Storehouse>.Instance.rawMaterials.
                    foreach (int ilosc in sam.BABB)
                    {
                        // Material cost for one car: for amounts {2, 3} at prices {10, 20}, this
                        // gives 2*10 + 3*20 = 80.
                        cenaSurowcow += Singleton<Storehouse>.Instance.rawMaterials[index++].GetPrice() * ilosc;
                    }
                    // For example, with sam.BBAAAB = 2 this gives 15*2*5 = 150, before it is
                    // multiplied by the car count.
                    timer = 15 * sam.BBAAAB * 5;
                    break;
                }
            }
            int iloscSamochodow = 0;
            if (i == 0)
            {
                // The integer maximum is exclusive, so the three offers ask for 5–10, 10–15 and
                // 15–20 cars.
                iloscSamochodow = UnityEngine.Random.Range(5, 11);
            }
            else if (i == 1)
            {
                iloscSamochodow = UnityEngine.Random.Range(10, 16);
            }
            else
            {
                iloscSamochodow = UnityEngine.Random.Range(15, 21);
            }
            timer *= iloscSamochodow;
            cenaSurowcow *= iloscSamochodow;
            // Integer division by 1000 drops small rewards to 0; for example, a cost of 2000 at a
            // factor of 0.2 gives 400/1000 = 0, while 50000 at 0.2 gives 10.
            int fani = Convert.ToInt32(cenaSurowcow * UnityEngine.Random.Range(0.1f, 0.3f)) / 1000;
            // The money reward is 25–75% of the total material cost; Convert.ToInt32 rounds half
            // to even.
            cenaSurowcow = Convert.ToInt32(cenaSurowcow * UnityEngine.Random.Range(0.25f, 0.75f));

            timer /= 3600f;
            // Continuing the example: 150*10 = 1500, then 1500/3600 ≈ 0.417, then ×1.5 ≈ 0.625.
            timer *= 1.5f;
            //kryształy
            int krysztaly = 0;
            // Roughly a 10% chance; when it succeeds, 1 to 5 crystals are added, since the integer
            // maximum 6 is exclusive.
            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
            {
                krysztaly = UnityEngine.Random.Range(1, 6);
            }

            ZadanieDane zad = new ZadanieDane(iloscSamochodow, randomSamochod, cenaSurowcow, fani, timer, krysztaly);
            AB.Add(zad);

        }

        string zadaniaPlayerPrefs = string.Empty;
        foreach (ZadanieDane Zad in AB)
        {
            Zad.ZapiszZadanieDoPlayerPrefs(false);
            Zad.numer = A;
            // Builds the space-separated number list that WczytajZadaniaZPlayerPrefs parses back.
            zadaniaPlayerPrefs += A + " ";
        }
        PlayerPrefs.SetString("Zadania", zadaniaPlayerPrefs);
        // OstatnieOfertyZadanSaZbytStare reads this timestamp.
        PlayerPrefs.SetString("ostatnieNoweZadania", Gra.abs.ZamienDateNaString(DateTime.UtcNow));
    }

    public int DodajIloscFanow(int A)
    {
        // Each level of the two settings adds 10%; for example, levels 2 and 1 give 1.3, so 50
        // becomes 65.
        float bonusPopularnosciZeZwiekszonyPoziom = 1 + (PlayerPrefs.GetInt("Więcej fanów z zadań", 0) + PlayerPrefs.GetInt("Więcej fanów z zadań permanentnie", 0)) * 0.1f;
        return Convert.ToInt32(bonusPopularnosciZeZwiekszonyPoziom * A);
    }

    //Włączanie/wyłączanie okna zadań
    public void WlaczZadania(bool A)
    {
        // The window animation plays on every call, whatever the value of A.
        StartCoroutine(AnimacjaOkien.B.Okno(BAAB.gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
        if (!A)
        {
            BAAB.SetActive(true);
            if (obecnieWyswietlaneOkno == "zadaniaDoWybrania")
            {
                // Reloaded from PlayerPrefs because Update may have zeroed it after the last load.
                ABB = PlayerPrefs.GetInt("przyjeteZadanie");
                // Offers are regenerated only when neither the list nor the saved key holds any,
                // or when the last generation is too old; otherwise the same three are restored.
                if (NieMaZadnychZadan() || OstatnieOfertyZadanSaZbytStare())
                {
                    DodajNoweZadania();
                }
                else
                {
                    WczytajZadaniaZPlayerPrefs();
                }
            }

        }

        if (obecnieWyswietlaneOkno == "zadaniaDoWybrania")
        {
            AABB.SetActive(true);
            BBAB.SetActive(false);
            AABAB.SetActive(false);
            WyswietlZadania();
        }
        else if (obecnieWyswietlaneOkno == "zadanieWybrane")
        {
            AABB.SetActive(false);
            BBAB.SetActive(true);
            AABAB.SetActive(false);
            WczytajZadanie();
        }
        else //wybrano ZadanieWykonaneLubNie
        {
            AABB.SetActive(false);
            BBAB.SetActive(false);
            AABAB.SetActive(true);
            string s = PlayerPrefs.GetString("czasWyswietleniaNastepnychZadan");
            if (s == string.Empty)
            {
                // Unlike Update, this fallback is not saved.
                czasWyswietleniaNastepnychZadan = Gra.abs.NajblizszePoludnie();

            }
            else
            {
                czasWyswietleniaNastepnychZadan = Gra.abs.ZamienStringNaDate(s);
            }
        }
        // When the key has never been saved, the default is two days before now.
        dataZmianyZadan = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("dataZmianyZadan", Gra.abs.ZamienDateNaString(System.DateTime.UtcNow.AddDays(-2))));
        // Set back to true by ZamknijZadania.
        ZmianyUstawienKamery.A.AktywnaKamera = false;
    }

    public void ZapiszObecnieWyswietlaneOkno(string A)
    {
        obecnieWyswietlaneOkno = A;
        PlayerPrefs.SetString("obecnieWyswietlaneOkno", A);
        PlayerPrefsManager.Save();
    }

    public void ZamknijZadania()
    {
        BAAB.SetActive(false);
        ZmianyUstawienKamery.A.AktywnaKamera = true;
        ZmianyUstawienKamery.A.AktywnaKamera = true;
    }


    bool NieMaZadnychZadan()
    {
        // True only when both the in-memory list and the saved key are empty.
        if (AB.Count == 0 && PlayerPrefs.GetString("Zadania", string.Empty) == string.Empty)
        {
            return true;
        }
        return false;
    }

    bool OstatnieOfertyZadanSaZbytStare()
    {
        // When no generation time has been saved, the default of two days ago is used.
        string dataWyswietleniaNajblizejPoludnies = PlayerPrefs.GetString("ostatnieNoweZadania", Gra.abs.ZamienDateNaString(System.DateTime.UtcNow.AddDays(-2)));
        BB = Gra.abs.ZamienStringNaDate(dataWyswietleniaNajblizejPoludnies);
        if ((Gra.abs.NajblizszePoludnie() - BB).TotalHours > 24)
        {
            return true;
        }
        return false;
    }

    //Pobranie danych
    public void WczytajZadaniaZPlayerPrefs()
    {
        AB.Clear();
        string s = PlayerPrefs.GetString("Zadania", string.Empty);
        // RemoveEmptyEntries drops the trailing space; for example, "4 5 6 " gives [4, 5, 6].
        // Convert.ToInt32 throws FormatException on any non-numeric entry.
        string[] daneDoSprawdzenia = s.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
        List<int> intDaneDoSprawdzenia = new List<int>();
        foreach (var intDane in daneDoSprawdzenia)
        {
            intDaneDoSprawdzenia.Add(Convert.ToInt32(intDane));
        }
        foreach (var s_id in intDaneDoSprawdzenia)
        {
            ZadanieDane zad = new ZadanieDane(s_id);
            AB.Add(zad);
        }
    }

    void WczytajZadanie()
    {
        if (AB.Count == 0)
        {
            WczytajZadaniaZPlayerPrefs();
        }
        if (AB.Count > 0)
        {
            // Reads AB[0] to AB[2], so the list must hold at least three offers.
            for (int i = 0; i < 3; i++)
            {
                // Picks the offer whose numer equals the accepted number ABB.
                if (AB[i].numer == ABB)
                {
                    ABABB = AB[i];
                    BABB.WyswietlZadanie(AB[i], false);
                    BBBB.text = "/ " + AB[i].iloscSamochodow + " " + AB[i].typ;
                    AABBB = AB[i].typ;
                    break;
                }
            }
        }
        dataKoncaZadania = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("dataKoncaZadania"));
    }




    // wyświetlanie wylosowanych zadań
    void WyswietlZadania()
    {
        // Expects at least three entries in both BAB and AB.
        for (int i = 0; i < 3; i++)
        {
            BAB[i].GetComponent<Zadanie>().WyswietlZadanie(AB[i], true);
            BAB[i].gameObject.SetActive(true);
            BAB[i].ABB.interactable = true;
            BAB[i].BBB.text = Tlumaczenia.instancja.Tlumaczenie("Przyjmij");
        }
    }

    public void ZmienZadania()
    {
        Reklamy.Instance.WyswietlReklame();
        DodajNoweZadania();
        WyswietlZadania();
        BBB.interactable = false;
        // Stamping the time makes Update keep the refresh button disabled until more than 24 hours
        // separate this time from NajblizszePoludnie().
        dataZmianyZadan = System.DateTime.UtcNow;
        PlayerPrefs.SetString("dataZmianyZadan", Gra.abs.ZamienDateNaString(dataZmianyZadan));
        PlayerPrefsManager.Save();
        StartCoroutine(WlaczAnimacje());
        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        {
            Analytics.CustomEvent("Odświeżenie zadań ogólnych");
        }
    }

    public void AnulujZadanie()
    {
        // Moves the deadline back by czas*60+1 minutes; for example, czas 0.5 moves it 31 minutes
        // earlier.
        SkrocCzasCzekania(ABABB.czas * 60 + 1);
        // With the count at 0, KoniecZadania takes the failure branch unless the required count is
        // 0 or less.
        ABAAB = 0;
    }

    public void SkrocCzasCzekania(float A)
    {
        // A is in minutes; a positive value moves the deadline earlier, and the result is saved
        // immediately.
        dataKoncaZadania = dataKoncaZadania.AddMinutes(-1 * A);
        PlayerPrefs.SetString("dataKoncaZadania", Gra.abs.ZamienDateNaString(dataKoncaZadania));
        PlayerPrefsManager.Save();
    }

    public void WyswietlLubWylaczPrzyciskZadan()
    {
        // activeInHierarchy is false whenever a parent is inactive, so in that case this activates
        // ABAB even if it is already active itself.
        if (!ABAB.activeInHierarchy)
        {
            ABAB.SetActive(true);
        }
        else
        {
            ABAB.SetActive(false);
        }
    }

    public void SkrocCzasOczekiwaniaNaKolejneZadania()
    {

        Reklamy.Instance.WyswietlReklame();
        DodajNoweZadania();
        // If less than 25 hours remained, the remaining time turns negative, and the next Update
        // returns to the choice window.
        czasWyswietleniaNastepnychZadan = czasWyswietleniaNastepnychZadan.AddHours(-25);
        PlayerPrefs.SetString("czasWyswietleniaNastepnychZadan", Gra.abs.ZamienDateNaString(czasWyswietleniaNastepnychZadan));
        PlayerPrefsManager.Save();
    }

    public void SkrocCzasOczekiwaniaNaKolejneZadaniaKrysztaly()
    {
        DodajNoweZadania();
        Gra.abs.PayWithCrystals(5, false, false);
        AnimacjaPlatnosci.Instance.WlaczAnimacje("5", Color.red, false);
        czasWyswietleniaNastepnychZadan = czasWyswietleniaNastepnychZadan.AddHours(-25);
        PlayerPrefs.SetString("czasWyswietleniaNastepnychZadan", Gra.abs.ZamienDateNaString(czasWyswietleniaNastepnychZadan));
        PlayerPrefsManager.Save();
        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        {
            Analytics.CustomEvent("Odświeżenie zadań ogólnych");
        }
    }



    public void KoniecZadania()
    {
        // The same comparison Update used decides between reward and failure, so a count reset by
        // AnulujZadanie leads to failure.
        if (ABAAB >= ABABB.iloscSamochodow)
        {
            // The count is handed to Parking before ABAAB is cleared.
            Singleton<Parking>.Instance.carsOfCompletedTask = ABAAB;
            ABAAB = 0;
            if (ABABB.iloscKrysztalow == 0)
            {
                // The placeholders /1/ and /2/ receive the money and fan strings that follow; the
                // crystal slot stays empty in this variant.
                Poczta.instancja.DodajWiadomosc("Zadanie wykonane. Otrzymałeś /1/ <sprite index=0> oraz /2/ <sprite index=1>",
                false,
                true,
                string.Empty,
                Gra.abs.Cena(ABABB.iloscPieniedzyNagroda),
                DodajIloscFanow(IloscFanowUlepszenie(ABABB.iloscFanowNagroda)).ToString(),
                string.Empty);
            }
            else
            {
                Poczta.instancja.DodajWiadomosc("Zadanie wykonane. Otrzymałeś /1/ <sprite index=0>, /2/ <sprite index=1> oraz /3/ <sprite index=2>",
                false,
                true,
                string.Empty,
                Gra.abs.Cena(ABABB.iloscPieniedzyNagroda),
                DodajIloscFanow(IloscFanowUlepszenie(ABABB.iloscFanowNagroda)).ToString(),
                ABABB.iloscKrysztalow.ToString());
            }
            // Uses the same expression as the message, so the fans shown match the fans added.
            PanelLiczniki.BAB.DodajFanow(DodajIloscFanow(IloscFanowUlepszenie(ABABB.iloscFanowNagroda)));
            if (ABABB.iloscKrysztalow != 0)
            {
                Gra.abs.AddCrystals(ABABB.iloscKrysztalow);
            }
            Gra.abs.AddCoins(ABABB.iloscPieniedzyNagroda, true, true);
            Osiagniecia.instancja.DodajIlosc("Wykonaj x zadań", 1);
            SoundManager.instance.PlayPlainTaskCompleted();
            if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
            {
                Analytics.CustomEvent("Wykonanie zadania ogólnego");
            }
        }
        else
        {
            Poczta.instancja.DodajWiadomosc("Niestety, zadanie nie zostało wykonane.",
                false,
                false,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty);
            SoundManager.instance.PlayPlainTaskFailed();
        }
        BBABB = false;
    }



    public int IloscFanowUlepszenie(int A)
    {
        // The local B hides the static field. For example, A = 3 at upgrade level 2 gives 2.7 +
        // 0.6 = 3.3, which rounds to 3 and returns 30.
        int B = Convert.ToInt32(0.9f * A + 0.1f * SpolkaUlepszenia.A.PobierzPoziomUlepszenia("Więcej fanów") * A);
        if (B == 0)
        {
            // A result of 0 is raised to 1, so at least 10 is returned.
            B++;
        }
        return B * 10;
    }

    IEnumerator WlaczAnimacje()
    {
        if (animacjaTrwa)
        {
            yield break;
        }
        animacjaTrwa = true;
        // Both panels jump 135 units apart, then slide back 5 units per frame for 27 frames (27*5
        // = 135) to their starting positions.
        ABBBB.localPosition -= new Vector3(0, 135, 0);
        BBBBB.localPosition += new Vector3(0, 135, 0);
        for (float i = 0; i < 135; i += 5)
        {
            ABBBB.localPosition += new Vector3(0, 5, 0);
            BBBBB.localPosition -= new Vector3(0, 5, 0);
            yield return null;
        }
        animacjaTrwa = false;
    }
}
