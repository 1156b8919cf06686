/*
 * Keeps the factory's progress in a Google Play Games saved game named by FileName. Start
 * configures and activates the platform and signs the player in; on success the snapshot is
 * downloaded through LoadFromCloud, SavedGameOpened, SavedGameLoaded and MergeWith, which keeps
 * the XML in data and tops up fans when the cloud count is higher. A timer started two seconds
 * after Start runs CzyZapisacStanFabryki, which, at most once per ten minutes, has
 * PobierzDaneFabryki turn PlayerPrefs and live game objects into an XML snapshot and upload it
 * through SaveToCloud. WczytajDane does the reverse: it checks a snapshot, wipes PlayerPrefs,
 * rewrites them from it and reloads the scene. The shared isSaving flag decides whether an opened
 * saved game is read or written, so overlapping opens both follow whichever call set it last.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Text;
using System.Xml;
using UnityEngine.SceneManagement;

public partial class GooglePlay : MonoBehaviour {

    /// <summary>
    /// Points at the instance whose Start ran last.
    /// </summary>
    public static GooglePlay Instance;
    /// <summary>
    /// Chooses the branch in SavedGameOpened: true after SaveToCloud, so the opened file is
    /// written; false after LoadFromCloud, so it is read.
    /// </summary>
    private bool isSaving;
    private bool isRestoring;

    /// <summary>
    /// The snapshot XML. It is replaced by each non-empty download in MergeWith and by each
    /// snapshot PobierzDaneFabryki builds, and ToBytes uploads it as UTF-8.
    /// </summary>
    [HideInInspector]
    public string data = string.Empty;

    /// <summary>
    /// Panel hidden once the player answers through ChceZapisywacStanFabryki or
    /// NieChceZapisywacStanuFabryki.
    /// </summary>
    public GameObject Loading;
    /// <summary>
    /// Shows the current step of a download or upload, with the time added on a save or a check.
    /// </summary>
    public Text loadingText;

    /// <summary>
    /// Set to true each time a download reaches MergeWith; this class never clears it.
    /// </summary>
    [HideInInspector]
    public bool CzyDoAnalizy = false;
    /// <summary>
    /// Name of the saved game that both the download and the upload open.
    /// </summary>
    private static string FileName = "fabryka";

    /// <summary>
    /// Minimum gap between uploads, set to ten minutes in Start. Checks repeat every gap plus one
    /// second, which is 601 seconds.
    /// </summary>
    private TimeSpan AktualizujGracza;

    /// <summary>
    /// The platform is initialised with saved games enabled and activated before Authenticate,
    /// because the Callback it triggers opens a saved game through Social.Active cast to
    /// PlayGamesPlatform.
    /// </summary>
    private void Start()
    {
        Instance = this;
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        // enables saving game progress.
        .EnableSavedGames()
        .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(Callback);

        // The save timer begins two seconds later, through PoDwochSekundach.
        Invoke("PoDwochSekundach", 2f);
        // Set after the Invoke, but the first check that uses it runs only about 52 seconds after
        // Start.
        AktualizujGracza = new TimeSpan(0, 10, 0);
    }

    /// <summary>
    /// Runs when sign-in ends. It reads the state from Social.localUser rather than the success
    /// argument, and downloads the snapshot only when signed in.
    /// </summary>
    private void Callback(bool success)
    {
        if (Social.localUser.authenticated)
        {
            PobierzDane();
        }
    }

    /// <summary>
    /// On first run, seeds the last-save time with now, so the first check 50 seconds later finds a
    /// gap under ten minutes and uploads nothing. After that, the repeating checks begin.
    /// </summary>
    private void PoDwochSekundach()
    {
        if (!PlayerPrefs.HasKey("DataZapisaniaStanuFabryki"))
            PlayerPrefs.SetString("DataZapisaniaStanuFabryki", Gra.abs.ZamienDateNaString(DateTime.UtcNow));

        Invoke("CzyZapisacStanFabryki", 50f);
    }

    /// <summary>
    /// Restores the game from a snapshot shaped like PobierzDaneFabryki's output, and only while
    /// Nick.instancja.Rejestracja is active in the hierarchy; otherwise it does nothing. Counters
    /// and text go into both Gra.abs and PlayerPrefs, but a PlayerPrefs key is written only for a
    /// non-zero or non-empty value, so after the wipe such keys stay absent.
    /// </summary>
    public void WczytajDane(string XmlString)
    {
        if (Nick.instancja.Rejestracja.activeInHierarchy)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver null, no external resources are fetched while parsing. Malformed
            // text makes LoadXml throw before anything local has changed.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(XmlString);

            // A snapshot that lacks any element read below is not applied, and local progress stays.
            if (BrakujeElementow(xmlDoc))
                return;

            // The wipe comes only after the completeness check, so a rejected snapshot leaves
            // every local key untouched. After the wipe, any key not written below is gone, apart
            // from the two set next regardless of the snapshot.
            PlayerPrefs.DeleteAll();

            PlayerPrefs.SetString("pominSamouczek", "tak");
            PlayerPrefs.SetInt("Gre rozpoczeto", 1);

            // Every element read from here on was confirmed present in the snapshot before the
            // wipe.
            XmlNode node = xmlDoc.SelectSingleNode("/fabryka/nick");
            Gra.abs.abt = node.InnerText;
            PlayerPrefs.SetString("Nick", Gra.abs.abt);

            node = xmlDoc.SelectSingleNode("/fabryka/spolka");
            Gra.abs.AAB = node.InnerText;
            // Empty text still overwrites Gra.abs but leaves the PlayerPrefs key absent.
            if (Gra.abs.AAB != string.Empty)
                PlayerPrefs.SetString("Spolka", Gra.abs.AAB);

            node = xmlDoc.SelectSingleNode("/fabryka/monety");
            // Text such as "1500" becomes 1500. A value of 0 is kept in Gra.abs.BAB but writes no
            // Monety key, the same pattern the counters below follow.
            Gra.abs.BAB = Convert.ToInt64(node.InnerText);
            if (Gra.abs.BAB != 0)
                PlayerPrefs.SetString("Monety", Gra.abs.BAB.ToString());

            node = xmlDoc.SelectSingleNode("/fabryka/totalCoins");
            Gra.abs.BBB = Convert.ToInt64(node.InnerText);
            if (Gra.abs.BBB != 0)
                PlayerPrefs.SetString("TotalCoins", Gra.abs.BBB.ToString());

            node = xmlDoc.SelectSingleNode("/fabryka/totalCoinsSpent");
            Gra.abs.BAAB = Convert.ToInt64(node.InnerText);
            if (Gra.abs.BAAB != 0)
                PlayerPrefs.SetString("TotalCoinsSpent", Gra.abs.BAAB.ToString());

            node = xmlDoc.SelectSingleNode("/fabryka/totalCoinsCurrentPrestige");
            Gra.abs.AAAB = Convert.ToInt64(node.InnerText);
            if (Gra.abs.AAAB != 0)
                PlayerPrefs.SetString("totalCoinsCurrentPrestige", Gra.abs.AAAB.ToString());

            node = xmlDoc.SelectSingleNode("/fabryka/waluta");
            // Waluta and Fani are stored as ints, while the other counters are stored as strings.
            Gra.abs.ABB = Convert.ToInt32(node.InnerText);
            if (Gra.abs.ABB != 0)
                PlayerPrefs.SetInt("Waluta", Gra.abs.ABB);

            node = xmlDoc.SelectSingleNode("/fabryka/prestigeLevel");
            Gra.abs.ABAB = Convert.ToInt32(node.InnerText);
            if (Gra.abs.ABAB != 0)
                PlayerPrefs.SetString("PrestigeLevel", Gra.abs.ABAB.ToString());

            node = xmlDoc.SelectSingleNode("/fabryka/developmentLevel");
            Gra.abs.BBAB = Convert.ToInt32(node.InnerText);
            if (Gra.abs.BBAB != 0)
                PlayerPrefs.SetString("DevelopmentLevel", Gra.abs.BBAB.ToString());

            node = xmlDoc.SelectSingleNode("/fabryka/fani");
            Gra.abs.AABB = Convert.ToInt32(node.InnerText);
            if (Gra.abs.AABB != 0)
                PlayerPrefs.SetInt("Fani", Gra.abs.AABB);

            node = xmlDoc.SelectSingleNode("/fabryka/kraj");
            Gra.abs.AB = node.InnerText;
            if (Gra.abs.AB != string.Empty)
                PlayerPrefs.SetString("kraj", Gra.abs.AB);

            node = xmlDoc.SelectSingleNode("/fabryka/pelnaNazwaKraju");
            Gra.abs.BB = node.InnerText;
            if (Gra.abs.BB != string.Empty)
                PlayerPrefs.SetString("pelnaNazwaKraju", Gra.abs.BB);

            // Language, Produkowany and WybranoKraj are restored to PlayerPrefs only, not to
            // Gra.abs.
            node = xmlDoc.SelectSingleNode("/fabryka/wybranyJezyk");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("wybranyJezyk", node.InnerText);

            node = xmlDoc.SelectSingleNode("/fabryka/Produkowany");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("Produkowany", node.InnerText);

            node = xmlDoc.SelectSingleNode("/fabryka/WybranoKraj");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("WybranoKraj", node.InnerText);

            // Employees get new consecutive indexes from 1 in document order, whatever index they
            // had when saved. With three pracownik elements, indexes 1, 2 and 3 are used and
            // numerPracownika ends at 3.
            XmlNodeList xnList = xmlDoc.SelectNodes("/fabryka/pracownicy/pracownik");
            int i = 0;
            foreach (XmlNode xn in xnList)
            {
                XmlNode Stanowisko = xn.SelectSingleNode("danePracownika");
                XmlNode KoniecBadania = xn.SelectSingleNode("KoniecBadania");
                XmlNode Szkolenie = xn.SelectSingleNode("Szkolenie");

                // PracownikDane is built from the saved danePracownika text with the new index and
                // stored through ZapiszPracownikaDoPlayerPrefs. The keys below then use its cecha,
                // potencjal and indeks.
                PracownikDane pracownik = new PracownikDane(Stanowisko.InnerText, ++i);
                pracownik.ZapiszPracownikaDoPlayerPrefs();

                // Records the new index under a key built from cecha and potencjal. If two
                // employees share that pair, only the later index remains.
                PlayerPrefs.SetInt("Zatrudniony " + pracownik.cecha + " " + pracownik.potencjal, i);
                PlayerPrefs.SetString("Pracownik " + pracownik.indeks + "-KoniecBadania", KoniecBadania.InnerText);
                PlayerPrefs.SetString("Pracownik " + pracownik.indeks + "-Szkolenie", Szkolenie.InnerText);
            }

            // Number of employees restored, or 0 when the list is empty.
            PlayerPrefs.SetInt("numerPracownika", i);

            // Each bonus name is itself the PlayerPrefs key that holds its level.
            xnList = xmlDoc.SelectNodes("/fabryka/bonusy/bonus");
            foreach (XmlNode xn in xnList)
            {
                XmlNode nazwa = xn.SelectSingleNode("nazwa");
                XmlNode poziom = xn.SelectSingleNode("poziom");

                PlayerPrefs.SetInt(nazwa.InnerText, Convert.ToInt32(poziom.InnerText));
            }

            // Bonus end dates are copied as text, unchanged.
            node = xmlDoc.SelectSingleNode("/fabryka/dataZakonczeniaBonusDoZarobkow");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("dataZakonczeniaBonusDoZarobkow", node.InnerText);

            node = xmlDoc.SelectSingleNode("/fabryka/dataZakonczeniaProfit4");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("dataZakonczeniaProfit4", node.InnerText);

            node = xmlDoc.SelectSingleNode("/fabryka/dataZakonczeniaProfit8");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("dataZakonczeniaProfit8", node.InnerText);

            node = xmlDoc.SelectSingleNode("/fabryka/dataZakonczeniaProfit12");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("dataZakonczeniaProfit12", node.InnerText);

            // A task is restored only when wybraneZadanie has text, which PobierzDaneFabryki
            // leaves empty when no task was accepted.
            node = xmlDoc.SelectSingleNode("/fabryka/wybraneZadanie");
            if (node.InnerText != string.Empty)
            {
                XmlNode iloscWyprodukowanychSamochodow = node.SelectSingleNode("iloscWyprodukowanychSamochodow");
                XmlNode obecnieWyswietlaneOkno = node.SelectSingleNode("obecnieWyswietlaneOkno");
                XmlNode dataKoncaZadania = node.SelectSingleNode("dataKoncaZadania");
                XmlNode czasWyswietleniaNastepnychZadan = node.SelectSingleNode("czasWyswietleniaNastepnychZadan");
                XmlNode iloscSamochodow = node.SelectSingleNode("iloscSamochodow");
                XmlNode iloscPieniedzyNagroda = node.SelectSingleNode("iloscPieniedzyNagroda");
                XmlNode iloscFanowNagroda = node.SelectSingleNode("iloscFanowNagroda");
                XmlNode czas = node.SelectSingleNode("czas");
                XmlNode iloscKrysztalow = node.SelectSingleNode("iloscKrysztalow");
                XmlNode typ = node.SelectSingleNode("typ");

                // The saved task always comes back as number 1, whatever its number was, and
                // przyjeteZadanie is set to 1 to match. Its progress keys are written before
                // WczytajZadaniaZPlayerPrefs runs.
                PlayerPrefs.SetInt("przyjeteZadanie", 1);
                PlayerPrefs.SetInt("iloscWyprodukowanychSamochodow", Convert.ToInt32(iloscWyprodukowanychSamochodow.InnerText));
                PlayerPrefs.SetString("obecnieWyswietlaneOkno", obecnieWyswietlaneOkno.InnerText);
                PlayerPrefs.SetString("dataKoncaZadania", dataKoncaZadania.InnerText);
                PlayerPrefs.SetString("czasWyswietleniaNastepnychZadan", czasWyswietleniaNastepnychZadan.InnerText);

                Zadania.B.WczytajZadaniaZPlayerPrefs();

                // float.Parse uses the current culture, as does the ToString that wrote czas.
                ZadanieDane nowe = new ZadanieDane(Convert.ToInt32(iloscSamochodow.InnerText), typ.InnerText, Convert.ToInt32(iloscPieniedzyNagroda.InnerText), Convert.ToInt32(iloscFanowNagroda.InnerText), float.Parse(czas.InnerText), Convert.ToInt32(iloscKrysztalow.InnerText));
                nowe.numer = 1;
                nowe.ZapiszZadanieDoPlayerPrefs(true);
                // After the task is stored, the task list is reset to "1 2 3".
                PlayerPrefs.SetString("Zadania", "1 2 3");
            }

            // Each achievement's opis is its key: the count goes to opis plus "ilosc" as text, and
            // the level goes to opis itself as an int.
            xnList = xmlDoc.SelectNodes("/fabryka/osiagniecia/osiagniecie");
            foreach (XmlNode xn in xnList)
            {
                XmlNode nazwa = xn.SelectSingleNode("opis");
                XmlNode ilosc = xn.SelectSingleNode("ilosc");
                XmlNode poziom = xn.SelectSingleNode("poziom");

                PlayerPrefs.SetString(nazwa.InnerText + "ilosc", ilosc.InnerText);
                PlayerPrefs.SetInt(nazwa.InnerText, Convert.ToInt32(poziom.InnerText));
            }

            // Login history values are copied as text. The element Wyczyscwyniki maps to the key
            // "Wyczysc wyniki", which has a space.
            node = xmlDoc.SelectSingleNode("/fabryka/codziennelogowanie/datyOdebranNagrody");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("datyOdebranNagrody", node.InnerText);

            node = xmlDoc.SelectSingleNode("/fabryka/codziennelogowanie/datyLogowan");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("datyLogowan", node.InnerText);

            node = xmlDoc.SelectSingleNode("/fabryka/codziennelogowanie/OtworzylemOknoDzisiaj");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("OtworzylemOknoDzisiaj", node.InnerText);

            node = xmlDoc.SelectSingleNode("/fabryka/codziennelogowanie/Wyczyscwyniki");
            if (node.InnerText != string.Empty)
                PlayerPrefs.SetString("Wyczysc wyniki", node.InnerText);

            // Each car's typ names its keys, and each value is written only when non-empty. So a
            // level key that was absent on the saving side, which Liczba writes as empty text,
            // stays absent here.
            xnList = xmlDoc.SelectNodes("/fabryka/samochody/samochod");
            foreach (XmlNode xn in xnList)
            {
                XmlNode typ = xn.SelectSingleNode("typ");

                XmlNode stan = xn.SelectSingleNode("stan");
                XmlNode KoniecBadania = xn.SelectSingleNode("KoniecBadania");
                XmlNode zmniejszenieKosztuProdukcji = xn.SelectSingleNode("zmniejszenieKosztuProdukcji");
                XmlNode podniesienieWartosciSamochodu = xn.SelectSingleNode("podniesienieWartosciSamochodu");
                XmlNode dopracowanieProjektu = xn.SelectSingleNode("dopracowanieProjektu");
                XmlNode skrocenieCzasuBudowySamochodu = xn.SelectSingleNode("SkrocenieCzasuBudowySamochodu");
                XmlNode obnizonaCena = xn.SelectSingleNode("ObnizonaCena");

                if (stan.InnerText != string.Empty)
                {
                    PlayerPrefs.SetString(typ.InnerText, stan.InnerText);
                }

                if (KoniecBadania.InnerText != string.Empty)
                {
                    PlayerPrefs.SetString(typ.InnerText + "-KoniecBadania", KoniecBadania.InnerText);
                }

                if (zmniejszenieKosztuProdukcji.InnerText != string.Empty)
                {
                    PlayerPrefs.SetInt(typ.InnerText + "-Zmniejszenie kosztu produkcji", Convert.ToInt32(zmniejszenieKosztuProdukcji.InnerText));
                }

                if (podniesienieWartosciSamochodu.InnerText != string.Empty)
                {
                    PlayerPrefs.SetInt(typ.InnerText + "-Wartość samochodu poziom", Convert.ToInt32(podniesienieWartosciSamochodu.InnerText));
                }

                if (dopracowanieProjektu.InnerText != string.Empty)
                {
                    PlayerPrefs.SetInt(typ.InnerText + "-Dopracowanie projektu poziom", Convert.ToInt32(dopracowanieProjektu.InnerText));
                }

                if (skrocenieCzasuBudowySamochodu.InnerText != string.Empty)
                {
                    PlayerPrefs.SetInt(typ.InnerText + "-Czas budowy samochodu poziom", Convert.ToInt32(skrocenieCzasuBudowySamochodu.InnerText));
                }

                if (obnizonaCena.InnerText != string.Empty)
                {
                    PlayerPrefs.SetString(typ.InnerText + "-Obniżona cena", obnizonaCena.InnerText);
                }
            }

            xnList = xmlDoc.SelectNodes("/fabryka/poczta/wiadomosc");
            int poczta = 0;
            foreach (XmlNode xn in xnList)
            {
                XmlNode tresc = xn.SelectSingleNode("tresc");
                XmlNode data = xn.SelectSingleNode("data");

                // InnerText has already decoded XML entities; the Replace calls then turn any
                // literal "&lt;" and "&gt;" left in the text into angle brackets. Messages are
                // numbered from 1 in document order.
                PlayerPrefs.SetString("Poczta " + ++poczta + " wiadomosc", tresc.InnerText.Replace("&lt;", "<").Replace("&gt;", ">"));
                PlayerPrefs.SetString("Poczta " + poczta + " data", data.InnerText);
            }

            // plik holds the local save file as decimal bytes separated by spaces, so "80 75 3"
            // becomes {80, 75, 3}. Empty text gives an empty array, and the file at
            // GameDataStore.instance.requestUrl is then replaced by a zero-length file.
            node = xmlDoc.SelectSingleNode("/fabryka/plik");
            List<byte> bytes = new List<byte>();
            string[] xmlTable = node.InnerText.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in xmlTable)
            {
                bytes.Add(Convert.ToByte(s));
            }
            System.IO.File.Delete(GameDataStore.instance.requestUrl);
            System.IO.File.WriteAllBytes(GameDataStore.instance.requestUrl, bytes.ToArray());

            // PlayerPrefs are flushed before the active scene reloads, so the new scene starts
            // from the restored keys and file.
            PlayerPrefs.Save();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>
    /// Returns true when the snapshot lacks something WczytajDane reads. The first pass needs each
    /// single element under /fabryka. List containers such as pracownicy are not required, since a
    /// missing one just gives an empty node list.
    /// </summary>
    private static bool BrakujeElementow(XmlDocument xmlDoc)
    {
        string[] wymagane = { "nick", "spolka", "monety", "totalCoins", "totalCoinsSpent", "totalCoinsCurrentPrestige",
            "waluta", "prestigeLevel", "developmentLevel", "fani", "kraj", "pelnaNazwaKraju", "wybranyJezyk",
            "Produkowany", "WybranoKraj", "dataZakonczeniaBonusDoZarobkow", "dataZakonczeniaProfit4",
            "dataZakonczeniaProfit8", "dataZakonczeniaProfit12", "wybraneZadanie",
            "codziennelogowanie/datyOdebranNagrody", "codziennelogowanie/datyLogowan",
            "codziennelogowanie/OtworzylemOknoDzisiaj", "codziennelogowanie/Wyczyscwyniki", "plik" };
        foreach (string s in wymagane)
            if (xmlDoc.SelectSingleNode("/fabryka/" + s) == null)
                return true;

        // The second pass uses XPath predicates to find any list item missing a child. For
        // example, a samochod without ObnizonaCena matches and rejects the whole snapshot.
        // wybraneZadanie is checked only when its text is non-empty, the same condition
        // WczytajDane uses.
        string[] niekompletne = {
            "pracownicy/pracownik[not(danePracownika) or not(KoniecBadania) or not(Szkolenie)]",
            "bonusy/bonus[not(nazwa) or not(poziom)]",
            "wybraneZadanie[string(.) != '' and (not(iloscWyprodukowanychSamochodow) or not(obecnieWyswietlaneOkno) or not(dataKoncaZadania) or not(czasWyswietleniaNastepnychZadan) or not(iloscSamochodow) or not(iloscPieniedzyNagroda) or not(iloscFanowNagroda) or not(czas) or not(iloscKrysztalow) or not(typ))]",
            "osiagniecia/osiagniecie[not(opis) or not(ilosc) or not(poziom)]",
            "samochody/samochod[not(typ) or not(stan) or not(KoniecBadania) or not(zmniejszenieKosztuProdukcji) or not(podniesienieWartosciSamochodu) or not(dopracowanieProjektu) or not(SkrocenieCzasuBudowySamochodu) or not(ObnizonaCena)]",
            "poczta/wiadomosc[not(tresc) or not(data)]" };
        foreach (string s in niekompletne)
            if (xmlDoc.SelectSingleNode("/fabryka/" + s) != null)
                return true;

        // Reached only when every required element and child is present; empty text still passes.
        return false;
    }

    public void WyslijDane()
    {

    }

    /// <summary>
    /// Starts a download; the result arrives later, through the callbacks, in MergeWith.
    /// </summary>
    public void PobierzDane()
    {
        LoadFromCloud();
    }

    /// <summary>
    /// Records consent, hides the panel and runs a check at once instead of waiting for the timer.
    /// The check still uploads only if ten minutes have passed since the last save, and it
    /// schedules its own repeat.
    /// </summary>
    public void ChceZapisywacStanFabryki()
    {
        PlayerPrefs.SetInt("ChceZapisywacStanFabryki", 1);
        PlayerPrefs.Save();
        Loading.SetActive(false);
        CzyZapisacStanFabryki();
    }

    /// <summary>
    /// Sets the opt-out key that CzyZapisacStanFabryki reads. Checks keep running but skip the
    /// upload.
    /// </summary>
    public void NieChceZapisywacStanuFabryki()
    {
        PlayerPrefs.SetInt("NieChceZapisywacStanuFabryki", 1);
        PlayerPrefs.Save();
        Loading.SetActive(false);
    }

    #region Old API Callback Code

    /// <summary>
    /// Opens the saved game for reading and does no sign-in check itself. ReadCacheOrNetwork allows
    /// a cached copy, and conflicts keep the version with the longest playtime.
    /// </summary>
    void LoadFromCloud()
    {
        loadingText.text = "ładowanie informacji";
        isSaving = false;
        ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(FileName,
            DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
    }

    /// <summary>
    /// Uploads the current data. When not signed in, only the status text changes. The write itself
    /// happens in SavedGameOpened once the file is open.
    /// </summary>
    public void SaveToCloud()
    {
        loadingText.text = "zapisywanie informacji";
        if (Social.localUser.authenticated)
        {
            isSaving = true;

            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(FileName,
                DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
        }
    }

    /// <summary>
    /// Shared callback for both opens. A failed open is ignored, so a failed save leaves
    /// DataZapisaniaStanuFabryki unchanged and a later check tries again.
    /// </summary>
    void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {

            if (isSaving)
            {
                loadingText.text = "zapisano informacje " + DateTime.UtcNow.ToLongTimeString();

                // The snapshot is committed with an empty metadata update, so no description or
                // playtime is set.
                byte[] savedData = ToBytes();
                
                SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();

                SavedGameMetadataUpdate updatedMetadata = builder.Build();

                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, savedData, SavedGameWritten);

                // The save time is recorded as soon as the commit is requested, without waiting
                // for SavedGameWritten. The next upload therefore waits ten minutes from here.
                PlayerPrefs.SetString("DataZapisaniaStanuFabryki", Gra.abs.ZamienDateNaString(DateTime.UtcNow));
                PlayerPrefs.Save();

                // Schedules another check 601 seconds on; it runs alongside the check
                // CzyZapisacStanFabryki already scheduled for itself.
                Invoke("CzyZapisacStanFabryki", (float)AktualizujGracza.TotalSeconds + 1f);
            }
            else
            {
                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
            }
        }
    }

    /// <summary>
    /// Passes the downloaded bytes on only when the read succeeds.
    /// </summary>
    void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            ProcessCloudDate(data);
        }
    }


    private void SavedGameWritten(SavedGameRequestStatus opStatus, ISavedGameMetadata metadata)
    {
    }

    #endregion

    #region Serialising Data

    /// <summary>
    /// Encodes data as UTF-8, the encoding FromBytes decodes.
    /// </summary>
    byte[] ToBytes()
    {
        byte[] encodedData = Encoding.UTF8.GetBytes(data);
        return encodedData;
    }

    string FromBytes(byte[] bytes)
    {
        string decodedString = Encoding.UTF8.GetString(bytes);
        return decodedString;
    }

    /// <summary>
    /// A null payload stops here, after the status text is set. An empty array decodes to an empty
    /// string, which MergeWith treats as no snapshot.
    /// </summary>
    void ProcessCloudDate(byte[] cloudData)
    {
        loadingText.text = "pobrano informacje";
        if (cloudData == null)
        {
            return;
        }
        string raw = FromBytes(cloudData);
        MergeWith(raw);
    }

    /// <summary>
    /// A non-empty download replaces data; an empty one keeps the previous data, and fans are still
    /// compared against it. Fans only go up: with 120 local and 150 in the snapshot, DodajFanow(30)
    /// is called, and with 200 local nothing changes. No other snapshot value is applied here.
    /// </summary>
    void MergeWith(string raw)
    {
        if (raw != string.Empty)
        {
            data = raw;
        }
        
        loadingText.text = "pobrano informacje";
        CzyDoAnalizy = true;

        if (data != string.Empty)
        {
            int liczbaFanow = PobierzIloscFanow(data);
            if (Gra.abs.AABB < liczbaFanow)
            {
                PanelLiczniki.BAB.DodajFanow((liczbaFanow - Gra.abs.AABB));
            }
        }
    }

    #endregion

    /// <summary>
    /// Starts sign-in again; if it succeeds, Callback downloads the snapshot once more.
    /// </summary>
    public void WczytajStanGry()
    {
        Social.localUser.Authenticate(Callback);
        isRestoring = true;
    }

    /// <summary>
    /// Reschedules itself first, so the 601-second chain continues even when nothing is uploaded.
    /// An upload needs sign-in, a non-empty Gra.abs.abt, no opt-out, and at least ten minutes since
    /// DataZapisaniaStanuFabryki. A save nine minutes ago is skipped; one ten or more minutes ago
    /// leads to an upload.
    /// </summary>
    private void CzyZapisacStanFabryki()
    {
        Invoke("CzyZapisacStanFabryki", (float)AktualizujGracza.TotalSeconds + 1f);

        if (Social.localUser.authenticated && Gra.abs.abt != string.Empty)
        {
            if(PlayerPrefs.GetInt("NieChceZapisywacStanuFabryki") != 1)
            {
                DateTime last = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("DataZapisaniaStanuFabryki"));
                TimeSpan diff = DateTime.UtcNow - last;
                if (diff >= AktualizujGracza)
                {
                    loadingText.text = "sprawdzenie " + DateTime.UtcNow.ToLongTimeString();
                    StartCoroutine(PobierzDaneFabryki());
                }
            }
        }
    }

    /// <summary>
    /// Gathers the factory into the snapshot WczytajDane restores (every element it reads, empty
    /// where there is nothing to restore) and uploads it.
    /// </summary>
    private IEnumerator PobierzDaneFabryki()
    {
        // Flushes through PlayerPrefsManager and yields one frame before any value is read below.
        PlayerPrefsManager.Save();
        yield return null;

        XmlDocument xmlDoc = new XmlDocument();
        // Appends a child element. Null text leaves it empty, which the containers use; empty text
        // also gives an empty element.
        XmlElement Dodaj(XmlNode rodzic, string nazwa, string tekst)
        {
            XmlElement element = xmlDoc.CreateElement(nazwa);
            if (tekst != null)
                element.InnerText = tekst;
            rodzic.AppendChild(element);
            return element;
        }
        // Reads an int key as text, or gives empty text when the key is absent, so WczytajDane can
        // tell a missing level from level 0.
        string Liczba(string klucz)
        {
            return PlayerPrefs.HasKey(klucz) ? PlayerPrefs.GetInt(klucz).ToString() : string.Empty;
        }

        // Element names and nesting must match the paths WczytajDane and BrakujeElementow use.
        // Every single element is written even when empty, so the completeness check passes.
        XmlElement fabryka = Dodaj(xmlDoc, "fabryka", null);
        Dodaj(fabryka, "nick", Gra.abs.abt);
        Dodaj(fabryka, "spolka", Gra.abs.AAB);
        Dodaj(fabryka, "monety", Gra.abs.BAB.ToString());
        Dodaj(fabryka, "totalCoins", Gra.abs.BBB.ToString());
        Dodaj(fabryka, "totalCoinsSpent", Gra.abs.BAAB.ToString());
        Dodaj(fabryka, "totalCoinsCurrentPrestige", Gra.abs.AAAB.ToString());
        Dodaj(fabryka, "waluta", Gra.abs.ABB.ToString());
        Dodaj(fabryka, "prestigeLevel", Gra.abs.ABAB.ToString());
        Dodaj(fabryka, "developmentLevel", Gra.abs.BBAB.ToString());
        Dodaj(fabryka, "fani", Gra.abs.AABB.ToString());
        Dodaj(fabryka, "kraj", Gra.abs.AB);
        Dodaj(fabryka, "pelnaNazwaKraju", Gra.abs.BB);
        Dodaj(fabryka, "wybranyJezyk", PlayerPrefs.GetString("wybranyJezyk"));
        Dodaj(fabryka, "Produkowany", PlayerPrefs.GetString("Produkowany"));
        Dodaj(fabryka, "WybranoKraj", PlayerPrefs.GetString("WybranoKraj"));

        XmlElement pracownicy = Dodaj(fabryka, "pracownicy", null);
        // Each hired employee in DzialPersonalny.BBAB.AAAAB gives one pracownik element, read
        // through keys built from its indeks. WczytajDane renumbers these on restore.
        foreach (Zatrudniony zatrudniony in DzialPersonalny.BBAB.AAAAB)
        {
            string klucz = "Pracownik " + zatrudniony.pracownikDane.indeks;
            XmlElement pracownik = Dodaj(pracownicy, "pracownik", null);
            Dodaj(pracownik, "danePracownika", PlayerPrefs.GetString(klucz + " danePracownika"));
            Dodaj(pracownik, "KoniecBadania", PlayerPrefs.GetString(klucz + "-KoniecBadania"));
            Dodaj(pracownik, "Szkolenie", PlayerPrefs.GetString(klucz + "-Szkolenie"));
        }

        // The bonus levels Bonusy reads.
        XmlElement bonusy = Dodaj(fabryka, "bonusy", null);
        foreach (string nazwa in new string[] { "Ulepszenie stanowisk", "Ulepszenie stanowisk permanentne", "Ulepszenie magazynu", "Ulepszenie magazynu permanentne", "Siła tapnięć gracza", "Siła tapnięć gracza permanentna", "Zmniejsz czas budowy", "Zmniejsz czas budowy permanentnie" })
        {
            // Only bonuses whose key exists are written, so a missing bonus stays missing after
            // restore.
            if (PlayerPrefs.HasKey(nazwa))
            {
                XmlElement bonus = Dodaj(bonusy, "bonus", null);
                Dodaj(bonus, "nazwa", nazwa);
                Dodaj(bonus, "poziom", PlayerPrefs.GetInt(nazwa).ToString());
            }
        }
        Dodaj(fabryka, "dataZakonczeniaBonusDoZarobkow", PlayerPrefs.GetString("dataZakonczeniaBonusDoZarobkow"));
        Dodaj(fabryka, "dataZakonczeniaProfit4", PlayerPrefs.GetString("dataZakonczeniaProfit4"));
        Dodaj(fabryka, "dataZakonczeniaProfit8", PlayerPrefs.GetString("dataZakonczeniaProfit8"));
        Dodaj(fabryka, "dataZakonczeniaProfit12", PlayerPrefs.GetString("dataZakonczeniaProfit12"));

        // The accepted task: przyjeteZadanie holds its number, 0 when none is taken.
        XmlElement wybraneZadanie = Dodaj(fabryka, "wybraneZadanie", null);
        if (PlayerPrefs.GetInt("przyjeteZadanie") != 0)
        {
            // The task's target and rewards come from a ZadanieDane built from that number, and
            // its progress and timing come from PlayerPrefs. All ten children are written, as the
            // restore check demands.
            ZadanieDane zadanie = new ZadanieDane(PlayerPrefs.GetInt("przyjeteZadanie"));
            Dodaj(wybraneZadanie, "iloscWyprodukowanychSamochodow", PlayerPrefs.GetInt("iloscWyprodukowanychSamochodow").ToString());
            Dodaj(wybraneZadanie, "obecnieWyswietlaneOkno", PlayerPrefs.GetString("obecnieWyswietlaneOkno"));
            Dodaj(wybraneZadanie, "dataKoncaZadania", PlayerPrefs.GetString("dataKoncaZadania"));
            Dodaj(wybraneZadanie, "czasWyswietleniaNastepnychZadan", PlayerPrefs.GetString("czasWyswietleniaNastepnychZadan"));
            Dodaj(wybraneZadanie, "iloscSamochodow", zadanie.iloscSamochodow.ToString());
            Dodaj(wybraneZadanie, "iloscPieniedzyNagroda", zadanie.iloscPieniedzyNagroda.ToString());
            Dodaj(wybraneZadanie, "iloscFanowNagroda", zadanie.iloscFanowNagroda.ToString());
            Dodaj(wybraneZadanie, "czas", zadanie.czas.ToString());
            Dodaj(wybraneZadanie, "iloscKrysztalow", zadanie.iloscKrysztalow.ToString());
            Dodaj(wybraneZadanie, "typ", zadanie.typ);
        }

        XmlElement osiagniecia = Dodaj(fabryka, "osiagniecia", null);
        // One element per achievement in Osiagniecia.instancja.osiagniecia. A missing level key is
        // written as 0 and a missing count as empty text.
        foreach (OsiagniecieDane dane in Osiagniecia.instancja.osiagniecia)
        {
            XmlElement osiagniecie = Dodaj(osiagniecia, "osiagniecie", null);
            Dodaj(osiagniecie, "opis", dane.Nazwa);
            Dodaj(osiagniecie, "ilosc", PlayerPrefs.GetString(dane.Nazwa + "ilosc"));
            Dodaj(osiagniecie, "poziom", PlayerPrefs.GetInt(dane.Nazwa).ToString());
        }

        XmlElement codziennelogowanie = Dodaj(fabryka, "codziennelogowanie", null);
        Dodaj(codziennelogowanie, "datyOdebranNagrody", PlayerPrefs.GetString("datyOdebranNagrody"));
        Dodaj(codziennelogowanie, "datyLogowan", PlayerPrefs.GetString("datyLogowan"));
        Dodaj(codziennelogowanie, "OtworzylemOknoDzisiaj", PlayerPrefs.GetString("OtworzylemOknoDzisiaj"));
        Dodaj(codziennelogowanie, "Wyczyscwyniki", PlayerPrefs.GetString("Wyczysc wyniki"));

        XmlElement samochody = Dodaj(fabryka, "samochody", null);
        // One element per car in Samochody.instancja.samochody, keyed by its BBB value. Level
        // fields go through Liczba, so an absent level stays distinct from 0.
        foreach (Samochod auto in Samochody.instancja.samochody)
        {
            XmlElement samochod = Dodaj(samochody, "samochod", null);
            Dodaj(samochod, "typ", auto.BBB);
            Dodaj(samochod, "stan", PlayerPrefs.GetString(auto.BBB));
            Dodaj(samochod, "KoniecBadania", PlayerPrefs.GetString(auto.BBB + "-KoniecBadania"));
            Dodaj(samochod, "zmniejszenieKosztuProdukcji", Liczba(auto.BBB + "-Zmniejszenie kosztu produkcji"));
            Dodaj(samochod, "podniesienieWartosciSamochodu", Liczba(auto.BBB + "-Wartość samochodu poziom"));
            Dodaj(samochod, "dopracowanieProjektu", Liczba(auto.BBB + "-Dopracowanie projektu poziom"));
            Dodaj(samochod, "SkrocenieCzasuBudowySamochodu", Liczba(auto.BBB + "-Czas budowy samochodu poziom"));
            Dodaj(samochod, "ObnizonaCena", PlayerPrefs.GetString(auto.BBB + "-Obniżona cena"));
        }

        XmlElement poczta = Dodaj(fabryka, "poczta", null);
        // Messages are read from 1 upward until the first missing number, so a gap ends the list:
        // with keys 1, 2 and 4, only two messages are saved.
        for (int i = 1; PlayerPrefs.HasKey("Poczta " + i + " wiadomosc"); i++)
        {
            XmlElement wiadomosc = Dodaj(poczta, "wiadomosc", null);
            Dodaj(wiadomosc, "tresc", PlayerPrefs.GetString("Poczta " + i + " wiadomosc"));
            Dodaj(wiadomosc, "data", PlayerPrefs.GetString("Poczta " + i + " data"));
        }

        // The local save file as decimal byte values separated by spaces.
        string plik = string.Empty;
        if (System.IO.File.Exists(GameDataStore.instance.requestUrl))
            plik = string.Join(" ", System.IO.File.ReadAllBytes(GameDataStore.instance.requestUrl));
        Dodaj(fabryka, "plik", plik);

        // The finished XML replaces data, which SaveToCloud then encodes and uploads.
        data = xmlDoc.OuterXml;
        SaveToCloud();
    }

    /// <summary>
    /// Used by MergeWith; parses the whole snapshot just to read /fabryka/fani as an int.
    /// </summary>
    private int PobierzIloscFanow(string XmlString)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(XmlString);

        XmlNode node = xmlDoc.SelectSingleNode("/fabryka/fani");
        return Convert.ToInt32(node.InnerText);
    }
}
