/*
 * Runs a weekly fan contest between countries: it downloads current standings and a list of
 * country codes and names, then fills a scrolling list with one row per country and highlights the
 * player's country. It also shows a past week's results and trophy counts per country. Each window
 * opens in two stages. A filling step (OtworzPojedynekFanowWWW or
 * WyswietlWynikiZPoprzedniegoTygodnia) raises the panel by 1000 units and builds rows, then a
 * timed coroutine (PoUlamkuSekundy or PoUlamkuSekundyWyniki) lowers it back, fixes scrolling and
 * plays the opening animation. Week boundaries are Monday 12:00 UTC, and a one-minute timer
 * re-enables the results notification until PlayerPrefs marks the latest week as shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
public class Wojna : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until this component has started.
    /// </summary>
    public static Wojna Instancja;
    public Image ObrazFlagiGracza;
    public RectTransform PozycjaFlagiGracza;
    public List<Sprite> Flagi;
    public GameObject OknoPojedynku;
    public UnityEngine.UI.Text TekstCzasu;
    private DateTime DataWynikow;
    /// <summary>
    /// Update counts down to this moment every frame.
    /// </summary>
    private DateTime DataKoncaPojedynku;
    public GameObject ListaKrajow;
    public GameObject WierszKraju;
    /// <summary>
    /// Rows cloned by the download coroutine; they are destroyed and the list is cleared each time
    /// the contest window is reopened.
    /// </summary>
    private List<GameObject> WierszeKrajow;
    public Image TloPojedynku;
    public ScrollRect PrzewijaniePojedynku;
    /// <summary>
    /// Country name to count maps read by WyswietlTrofea; a name missing from a map is shown as
    /// "x0".
    /// </summary>
    private Dictionary<string, int> PierwszeMiejsca;
    private Dictionary<string, int> DrugieMiejsca;
    private Dictionary<string, int> TrzecieMiejsca;
    public UnityEngine.UI.Text TekstNazwyKraju;
    public UnityEngine.UI.Text TekstPierwszychMiejsc;
    public UnityEngine.UI.Text TekstDrugichMiejsc;
    public UnityEngine.UI.Text TekstTrzecichMiejsc;
    public GameObject OknoWynikow;
    /// <summary>
    /// Row of the player's country from the latest download; PoUlamkuSekundy scrolls to it when
    /// there are more than 8 rows.
    /// </summary>
    private GameObject WierszGracza;
    public GameObject ListaWynikow;
    public GameObject WierszWyniku;
    /// <summary>
    /// Only rows from 4th place on; the first three result rows are fixed children of ListaWynikow
    /// that are reused rather than cloned.
    /// </summary>
    private List<GameObject> DodatkoweWierszeWynikow;
    public Image TloWynikow;
    public ScrollRect PrzewijanieWynikow;
    /// <summary>
    /// Maps a country name to a flag sprite name; WyswietlTrofea indexes it directly, so an unknown
    /// name throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, string> KodyKrajow;
    public Image FlagaTrofeow;
    public GameObject DrugieMiejsce;
    public GameObject TrzecieMiejsce;
    public Animator PowiadomienieOWynikach;
    public RectTransform SkalaWynikow;
    public GameObject Ladowanie;
    /// <summary>
    /// After forcing a layout pass, sets the content's anchored position to the offset between the
    /// content and a point 20 units above the target, both measured in PrzewijaniePojedynku's local
    /// space, so the target row ends up near the top of the view.
    /// </summary>
    void ZmienScrollBar(GameObject zawartosc, RectTransform cel)
    {
        Canvas.ForceUpdateCanvases(); zawartosc.GetComponent<RectTransform>().anchoredPosition = (Vector2)PrzewijaniePojedynku.transform.InverseTransformPoint(zawartosc.GetComponent<RectTransform>().position) - (Vector2)PrzewijaniePojedynku.transform.InverseTransformPoint(cel.position + new Vector3(0f, 20f, 0f));
    }
    /// <summary>
    /// Resetting the animated child to (1200, 20) makes the next opening animation start from the
    /// same place.
    /// </summary>
    public void ZamknijWynikiZPoprzedniegoTygodnia() { OknoWynikow.SetActive(false); OknoWynikow.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(1200f, 20f); }
    /// <summary>
    /// Returns the latest Monday 12:00 UTC strictly before now. For a Wednesday it returns the
    /// previous Monday's noon. On Monday at 15:00 today's noon has passed, so +7 and -7 cancel and
    /// today's noon is returned. On Monday at 10:00 the previous Monday's noon is returned.
    /// </summary>
    public DateTime OstatniPoniedzialek()
    {
        DateTime data = KolejnyPoczatekWTygodniu(DateTime.UtcNow, DayOfWeek.Monday);
        if (data < DateTime.UtcNow) { data = data.AddDays(7.0); }
        return data.AddDays(-7.0);
    }
    /// <summary>
    /// Steps run 0.1 s apart so layout can settle: hide the background, undo the 1000-unit raise
    /// from the download coroutine, extend the content's bottom by 10, scroll, and briefly switch
    /// to Elastic so the scroll view re-clamps. Only then are the background and animation shown.
    /// </summary>
    IEnumerator PoUlamkuSekundy()
    {
        TloPojedynku.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.1f);
        OknoPojedynku.transform.GetChild(1).transform.localPosition = OknoPojedynku.transform.GetChild(1).transform.localPosition - new Vector3(0f, 1000f, 0f);
        yield return new WaitForSeconds(0.1f);
        RectTransform zawartosc = ListaKrajow.GetComponent<RectTransform>();
        zawartosc.offsetMin = new Vector2(zawartosc.offsetMin.x, zawartosc.offsetMin.y - 10f);
        // With 8 rows or fewer the list is scrolled to the top instead of to the player's row.
        if (WierszGracza != null && WierszeKrajow.Count > 8) { ZmienScrollBar(ListaKrajow, WierszGracza.GetComponent<RectTransform>()); }
        else { ScrollBarGora(PrzewijaniePojedynku); }
        yield return new WaitForSeconds(0.1f);
        PrzewijaniePojedynku.movementType = UnityEngine.UI.ScrollRect.MovementType.Elastic;
        yield return new WaitForSeconds(0.1f);
        PrzewijaniePojedynku.movementType = UnityEngine.UI.ScrollRect.MovementType.Clamped;
        TloPojedynku.color = new Color(1, 1, 1, 1);
        StartCoroutine(AnimacjaOkien.B.Okno(OknoPojedynku.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }
    void ScrollBarGora(UnityEngine.UI.ScrollRect przewijanie)
    {
        przewijanie.verticalNormalizedPosition = 1f;
    }
    /// <summary>
    /// Once the end time has passed, the TimeSpan parts are negative and the text shows negative
    /// numbers.
    /// </summary>
    void Update()
    {
        TimeSpan czas = DataKoncaPojedynku - DateTime.UtcNow;
        TekstCzasu.text = czas.Days + "d " + czas.Hours + "h " + czas.Minutes + "m";
    }
    public void ZamknijPojedynekFanow() { OknoPojedynku.SetActive(false); OknoPojedynku.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(1200f, 20f); }
    /// <summary>
    /// Sums Ffp per NazwaNotowanej for records dated in the half-open week [koniecTygodnia - 7
    /// days, koniecTygodnia). The first record's NazwaFanClubu is kept as that entry's flag sprite
    /// name. Entries are then ranked by descending total, e.g. A=50, B=120, C=30 ranks B, A, C.
    /// </summary>
    private void WyswietlWynikiZPoprzedniegoTygodnia(List<WynikiIloscFanowGracza> wyniki, DateTime koniecTygodnia)
    {
        SkalaWynikow.localScale = new Vector3(1f, 1f, 1f);
        var przesuniecie = new Vector3(0f, 1000f, 0f);
        // This raise is undone by PoUlamkuSekundyWyniki, so the two must stay paired.
        OknoWynikow.transform.localPosition = OknoWynikow.transform.localPosition + przesuniecie;
        if (DodatkoweWierszeWynikow == null) { DodatkoweWierszeWynikow = new List<GameObject>(); }
        if (DodatkoweWierszeWynikow.Count > 0)
        {
            foreach (GameObject wiersz in DodatkoweWierszeWynikow)
            {
                Destroy(wiersz);
            }
            DodatkoweWierszeWynikow.Clear();
        }
        Dictionary<string, int> fani = new Dictionary<string, int>();
        Dictionary<string, string> kody = new Dictionary<string, string>();
        DateTime poczatekTygodnia = koniecTygodnia.AddDays(-7);
        foreach (WynikiIloscFanowGracza wynik in wyniki)
        {
            if (wynik.DataObliczen >= poczatekTygodnia && wynik.DataObliczen < koniecTygodnia)
                if (!fani.ContainsKey(wynik.NazwaNotowanej))
                {
                    fani.Add(wynik.NazwaNotowanej, wynik.Ffp);
                    kody.Add(wynik.NazwaNotowanej, wynik.NazwaFanClubu);
                }
                else
                {
                    fani[wynik.NazwaNotowanej] += wynik.Ffp;
                }
        }
        List<KeyValuePair<string, int>> ranking = fani.ToList();
        // List.Sort is not stable, so entries with equal totals may appear in either order.
        ranking.Sort((pierwszy, drugi) => drugi.Value.CompareTo(pierwszy.Value));
        // The template is activated only while rows are cloned, so the clones start active; it is
        // hidden again after the loop.
        WierszWyniku.SetActive(true);
        int miejsce = 0;
        foreach (KeyValuePair<string, int> para in ranking)
        {
            miejsce++;
            GameObject wiersz = null;
            // Places 1 to 3 reuse ListaWynikow children 0 to 2 (the podium rows); later places get
            // a fresh clone that is tracked for later destruction.
            if (miejsce <= 3)
            {
                wiersz = ListaWynikow.transform.GetChild(miejsce - 1).gameObject;
            }
            else
            {
                wiersz = Instantiate(WierszWyniku);
                wiersz.transform.SetParent(ListaWynikow.transform, false);
            }

            // Child 0 is the marker shown only on the row whose key equals Gra.abs.BB.
            bool krajGracza = Gra.abs.BB == para.Key;
            if (krajGracza) { wiersz.transform.GetChild(0).gameObject.SetActive(true); }
            else
            {
                wiersz.transform.GetChild(0).gameObject.SetActive(false);
            }
            UnityEngine.UI.Text tekstMiejsca = wiersz.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>();
            tekstMiejsca.text = miejsce.ToString() + ".";
            if (krajGracza) { tekstMiejsca.color = new Color(1f, 0.592f, 0f); tekstMiejsca.gameObject.AddComponent<UnityEngine.UI.Shadow>(); }
            UnityEngine.UI.Image flaga = wiersz.transform.GetChild(2).GetComponent<UnityEngine.UI.Image>();
            string kod = kody[para.Key];
            foreach (Sprite obraz in Flagi)
            {
                if (obraz.name == kod)
                {
                    flaga.sprite = obraz;
                    flaga.preserveAspect = true;
                    break;
                }
            }
            UnityEngine.UI.Text tekstNazwy = wiersz.transform.GetChild(3).GetComponent<UnityEngine.UI.Text>();
            tekstNazwy.text = para.Key;
            if (krajGracza) { tekstNazwy.color = new Color(1f, 0.592f, 0f); tekstNazwy.gameObject.AddComponent<UnityEngine.UI.Shadow>(); }
            UnityEngine.UI.Text tekstFanow = wiersz.transform.GetChild(4).GetComponent<UnityEngine.UI.Text>();
            tekstFanow.text = Gra.abs.Cena(para.Value).ToString();
            if (krajGracza) { tekstFanow.color = new Color(1f, 0.592f, 0f); tekstFanow.gameObject.AddComponent<UnityEngine.UI.Shadow>(); }
            if (miejsce > 3)
            {
                DodatkoweWierszeWynikow.Add(wiersz);
            }
        }
        // With one or two entries the unused podium rows are hidden. With three or more, or with
        // none, they keep their current state.
        if (miejsce == 1)
        {
            DrugieMiejsce.SetActive(false);
            TrzecieMiejsce.SetActive(false);
        }
        else
        if (miejsce == 2)
        {
            TrzecieMiejsce.SetActive(false);
        }
        WierszWyniku.SetActive(false);
        StartCoroutine(PoUlamkuSekundyWyniki());
        OknoWynikow.SetActive(true);
    }
    /// <summary>
    /// Returns true as soon as one record falls in the same half-open week used for the results; an
    /// empty list gives false.
    /// </summary>
    private bool IstniejeWynikZPoprzedniegoTygodnia(DateTime koniecTygodnia, List<WynikiIloscFanowGracza> wyniki)
    {
        DateTime poczatekTygodnia = koniecTygodnia.AddDays(-7);
        foreach (WynikiIloscFanowGracza wynik in wyniki)
        {
            if (poczatekTygodnia <= wynik.DataObliczen && wynik.DataObliczen < koniecTygodnia) { return true; }
        }
        return false;
    }
    /// <summary>
    /// Finds the sprite named Gra.abs.AB and shifts its holder left by (2 - width/height) × 9.3. A
    /// 3:2 flag moves 0.5 × 9.3 = 4.65 units left, a 2:1 flag does not move, and a wider flag moves
    /// right. The shift is relative, so repeated calls add up.
    /// </summary>
    public void WyswietlFlage()
    {
        foreach (Sprite flaga in Flagi)
        {
            if (flaga.name == Gra.abs.AB)
            {
                ObrazFlagiGracza.sprite = flaga;
                float szerokosc = flaga.bounds.size.x; float wysokosc = flaga.bounds.size.y; float roznica = 2f - szerokosc / wysokosc;
                RectTransform pozycja = PozycjaFlagiGracza;
                pozycja.localPosition = pozycja.localPosition - new Vector3(roznica * 9.3f, 0, 0);
                break;
            }
        }
    }
    /// <summary>
    /// Reads the country name from child 2 of the clicked button's parent, which is the name text
    /// in rows built by the download coroutine. It then does the same work as the overload below.
    /// </summary>
    public void WyswietlTrofea()
    {
        string nazwa = EventSystem.current.currentSelectedGameObject.transform.parent.GetChild(2).gameObject.GetComponent<UnityEngine.UI.Text>().text;
        TekstNazwyKraju.text = nazwa;
        if (PierwszeMiejsca.ContainsKey(nazwa)) { TekstPierwszychMiejsc.text = "x" + PierwszeMiejsca[nazwa]; } else { TekstPierwszychMiejsc.text = "x0"; }
        if (DrugieMiejsca.ContainsKey(nazwa)) { TekstDrugichMiejsc.text = "x" + DrugieMiejsca[nazwa]; } else { TekstDrugichMiejsc.text = "x0"; }
        if (TrzecieMiejsca.ContainsKey(nazwa)) { TekstTrzecichMiejsc.text = "x" + TrzecieMiejsca[nazwa]; } else { TekstTrzecichMiejsc.text = "x0"; }
        WyswietlFlage(KodyKrajow[nazwa]);
    }
    public void WyswietlTrofea(string nazwa)
    {
        TekstNazwyKraju.text = nazwa;
        if (PierwszeMiejsca.ContainsKey(nazwa)) { TekstPierwszychMiejsc.text = "x" + PierwszeMiejsca[nazwa]; } else { TekstPierwszychMiejsc.text = "x0"; }
        if (DrugieMiejsca.ContainsKey(nazwa)) { TekstDrugichMiejsc.text = "x" + DrugieMiejsca[nazwa]; } else { TekstDrugichMiejsc.text = "x0"; }
        if (TrzecieMiejsca.ContainsKey(nazwa)) { TekstTrzecichMiejsc.text = "x" + TrzecieMiejsca[nazwa]; } else { TekstTrzecichMiejsc.text = "x0"; }
        WyswietlFlage(KodyKrajow[nazwa]);
    }
    /// <summary>
    /// The trophy flag is shown only when a sprite name matches the code exactly; otherwise the
    /// image is disabled, so the previous sprite is not visible.
    /// </summary>
    private void WyswietlFlage(string kod)
    {
        bool znaleziono = false;
        foreach (Sprite flaga in Flagi)
        {
            if (flaga.name == kod)
            {
                FlagaTrofeow.sprite = flaga;
                znaleziono = true;
                break;
            }
        }
        if (!znaleziono)
        {
            FlagaTrofeow.enabled = false;
        }
        else
        {
            FlagaTrofeow.enabled = true;
        }
    }
    /// <summary>
    /// The window and loading indicator are shown before the download starts; the rows arrive later
    /// in the coroutine.
    /// </summary>
    public void OtworzPojedynekFanow()
    {
        OknoPojedynku.SetActive(true);
        Ladowanie.SetActive(true);
        Samouczek.Instance.WlaczOpisZakladki(4);
        StartCoroutine(OtworzPojedynekFanowWWW());
    }
    /// <summary>
    /// Two requests run in sequence: standings first, then the code-to-name table. The first
    /// response is checked as the connectivity test.
    /// </summary>
    IEnumerator OtworzPojedynekFanowWWW()
    {
        if (WierszeKrajow == null) { WierszeKrajow = new List<GameObject>(); }
        if (WierszeKrajow.Count > 0)
        {
            foreach (GameObject wiersz in WierszeKrajow) { Destroy(wiersz); }
            WierszeKrajow.Clear();
        }
        string url = Gra.abs.BBBAB + "WojnaFanow.php";
        WWW www = new WWW(url);
        yield return www;
        // Returning here happens before the 1000-unit raise, so no lowering is needed. The old
        // rows have already been destroyed.
        if (www.text.Length == 0)
        {
            BrakInternetu.AB.NieMaInternetu();
            yield break;
        }
        OknoPojedynku.transform.GetChild(1).transform.localPosition = OknoPojedynku.transform.GetChild(1).transform.localPosition + new Vector3(0f, 1000f, 0f);
        string urlKraje = Gra.abs.BBBAB + "/PobierzKraje.php";
        WWW wwwKraje = new WWW(urlKraje);
        yield return wwwKraje;
        // The country table alternates code and name separated by "<br/>". Pairs whose code is
        // "CountryCode", "OT" or empty are skipped. For example, "PL<br/>Poland<br/>" yields one
        // pair, and its trailing empty element is skipped.
        List<string> kraje = wwwKraje.text.Split(new string[] { "<br/>" }, System.StringSplitOptions.None).ToList();
        Dictionary<string, string> nazwyKrajow = new Dictionary<string, string>();
        for (int i = 0; i < kraje.Count; i += 2) { if (kraje[i] == "CountryCode" || kraje[i] == "OT" || kraje[i] == string.Empty) { continue; } nazwyKrajow.Add(kraje[i], kraje[i + 1]); }
        PowiadomienieOWynikach.enabled = false;
        // Standings are read as triples: a first field that here only marks the end when empty, a
        // country code, and a fan count parsed as Int64.
        string tekst = www.text.Replace("<br/>", "\n");
        string[] pola = tekst.Split(new string[] { "\n" }, System.StringSplitOptions.None);
        WierszKraju.SetActive(true);
        int miejsce = 0;
        for (int i = 0; i < pola.Length; i += 3)
        {
            if (pola[i] == string.Empty) { break; }
            if (pola[i + 1] == "CountryCode" || pola[i + 1] == string.Empty || pola[i + 1] == "OT") { continue; }
            // A code missing from the name table throws KeyNotFoundException inside the lookup.
            // The catch skips the record, and because miejsce is incremented later, the skipped
            // record takes no place number.
            bool krajGracza = false; try { krajGracza = Gra.abs.BB == nazwyKrajow[pola[i + 1]]; }
            catch { continue; }
            GameObject wiersz = Instantiate(WierszKraju);
            wiersz.transform.SetParent(ListaKrajow.transform, false);
            if (krajGracza) { WierszGracza = wiersz; wiersz.transform.GetChild(0).gameObject.SetActive(true); } else { wiersz.transform.GetChild(0).gameObject.SetActive(false); }
            miejsce += 1;
            UnityEngine.UI.Text tekstMiejsca = wiersz.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>();
            tekstMiejsca.text = miejsce.ToString() + ".";
            if (krajGracza) { tekstMiejsca.color = new Color(1f, 0.592f, 0f); tekstMiejsca.gameObject.AddComponent<UnityEngine.UI.Shadow>(); }
            UnityEngine.UI.Text tekstNazwy = wiersz.transform.GetChild(2).GetComponent<UnityEngine.UI.Text>();
            tekstNazwy.text = nazwyKrajow[pola[i + 1]];
            if (krajGracza) { tekstNazwy.color = new Color(1f, 0.592f, 0f); tekstNazwy.gameObject.AddComponent<UnityEngine.UI.Shadow>(); }
            UnityEngine.UI.Image flaga = wiersz.transform.GetChild(3).GetComponent<UnityEngine.UI.Image>();
            // The flag stays hidden unless a sprite with the code's name exists.
            flaga.enabled = false;
            string kod = pola[i + 1];
            foreach (Sprite obraz in Flagi)
            {
                if (obraz.name == kod) { flaga.enabled = true; flaga.sprite = obraz; flaga.preserveAspect = true; break; }
            }
            UnityEngine.UI.Text tekstFanow = wiersz.transform.GetChild(4).GetComponent<UnityEngine.UI.Text>();
            tekstFanow.text = Gra.abs.Cena(System.Convert.ToInt64(pola[i + 2])).ToString();
            if (krajGracza) { tekstFanow.color = new Color(1f, 0.592f, 0f); tekstFanow.gameObject.AddComponent<UnityEngine.UI.Shadow>(); }
            WierszeKrajow.Add(wiersz);
        }
        WierszKraju.SetActive(false);
        // Starting this coroutine lowers the panel again after the raise done earlier in this
        // method.
        StartCoroutine(PoUlamkuSekundy());
        OknoPojedynku.SetActive(true);
    }
    /// <summary>
    /// Only ever enables the notification, once the PlayerPrefs key for the latest Monday noon is
    /// not "tak". Disabling it is left to other code.
    /// </summary>
    void UpdateCoMinute()
    {
        if (!PowiadomienieOWynikach.enabled && PlayerPrefs.GetString("Wyswietlono wyniki pojedynku fanow " + Gra.abs.ZamienDateNaString(OstatniPoniedzialek())) != "tak") { PowiadomienieOWynikach.enabled = true; }
    }
    void Start()
    {
        Instancja = this;
        // First run is after 60 s, then every 60 s.
        InvokeRepeating("UpdateCoMinute", 60f, 60f);
    }
    /// <summary>
    /// Moves the date to 12:00 of the same day, then forward 0 to 6 days to the requested weekday.
    /// From a Friday, Monday gives (1 - 5 + 7) % 7 = 3 days ahead. On the requested weekday itself
    /// it returns that day's noon, even if noon has passed.
    /// </summary>
    public DateTime KolejnyPoczatekWTygodniu(DateTime data, DayOfWeek dzien)
    {
        data = new DateTime(data.Year, data.Month, data.Day, 12, 0, 0);
        int dni = ((int)dzien - (int)data.DayOfWeek + 7) % 7;
        return data.AddDays(dni);
    }
    /// <summary>
    /// Same timed sequence as PoUlamkuSekundy for the results window, but it has no scroll-to-row
    /// step and ends by playing the results sound.
    /// </summary>
    IEnumerator PoUlamkuSekundyWyniki()
    {
        TloWynikow.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.1f);
        // Undoes the 1000-unit raise from WyswietlWynikiZPoprzedniegoTygodnia.
        OknoWynikow.transform.localPosition = OknoWynikow.transform.localPosition - new Vector3(0f, 1000f, 0f);
        yield return new WaitForSeconds(0.1f);
        RectTransform zawartosc = ListaWynikow.GetComponent<RectTransform>();
        zawartosc.offsetMin = new Vector2(zawartosc.offsetMin.x, zawartosc.offsetMin.y - 10f);
        yield return new WaitForSeconds(0.1f);
        PrzewijanieWynikow.movementType = UnityEngine.UI.ScrollRect.MovementType.Elastic;
        yield return new WaitForSeconds(0.1f);
        PrzewijanieWynikow.movementType = UnityEngine.UI.ScrollRect.MovementType.Clamped;
        TloWynikow.color = new Color(1, 1, 1, 1);
        StartCoroutine(AnimacjaOkien.B.Okno(OknoWynikow.transform.GetChild(1).GetComponent<RectTransform>(), true));
        SoundManager.instance.PlayFansBattleResults();
    }
}
