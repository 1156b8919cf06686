/*
 * Shows the member list and leaderboard standing of the player's company, the one named by
 * Gra.abs.AAB. Spolka() either opens the company list when AAB is empty or starts
 * PobierzListeCzlonkowIOpis. That coroutine downloads member records, sorts them by rank and then
 * by name, clones a template row for each member plus blank padding rows, and then downloads the
 * description text. PobierzRanking runs alongside it: it sums every player's score per company,
 * sorts the companies and writes this company's place and total. Rows from the previous load are
 * kept in ListaCzlonkowLista and destroyed at the start of the next successful load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

public class SpolkaListaCzlonkow : MonoBehaviour {
    
    public GameObject Spolka_PrzebieralniaNapisPanel_Obiekt,
        Spolka_OpisZakladkiNapisPanel_Obiekt;

    /// <summary>
    /// Holds both member and padding rows; it is created on first use and emptied, with each row
    /// destroyed, before every rebuild so rows do not pile up under ListaCzlonkowWGO.
    /// </summary>
    List<GameObject> ListaCzlonkowLista;

    /// <summary>
    /// Assigned in Start; PoUlamkuSekundy reads PowerMenu_Panel_Rect through it.
    /// </summary>
    public static SpolkaListaCzlonkow instance;

    public Text Nazwa_Spolki,
        IloscCzlonkow_Text;

    /// <summary>
    /// Start sets this false and it turns true only when the local player's row has rank 0; nothing
    /// shown here sets it back to false.
    /// </summary>
    public bool AktywnyMenu;
    public GameObject Notifications_Panel_Obiekt,
        Powerup_Panel_Obiekt,
        ListaCzlonkowWGO,
        SkrzynkaPocztowaPanel_Obiekt;

    public Scrollbar Prawo_Obiekt;
    public ScrollRect PanelZRankingiem_ScrollRect;
    public Image WyszarzeniePanelu;
    public Text Dolaczycz_ListaSpolek_Napis,
        Dolaczycz_ListaSpolek_NazwaSpolki;
    public RectTransform PowerMenu_Panel_Rect;
    public GameObject Restaurant_PrzebieralniaPanel_Obiekt;


    void Start() {
        instance = this;
        AktywnyMenu = false;
    }
	
    /// <summary>
    /// Highlights the local player's row: orange (255, 151, 0 on a 0–255 scale, divided into
    /// Unity's 0–1 range), a new Shadow component, and a rect grown by 5 units at the bottom and 5
    /// at the top.
    /// </summary>
    private void ZmienWygladCzcionki(Text tekst) {
        tekst.color = new Color(255f / 255, 151f / 255, 0 / 255);
        tekst.gameObject.AddComponent<Shadow>();

        RectTransform czcionka = tekst.gameObject.GetComponent<RectTransform>();
        czcionka.offsetMin = new Vector2(czcionka.offsetMin.x, czcionka.offsetMin.y- 5);// left, bottom
        czcionka.offsetMax = new Vector2(czcionka.offsetMax.x, czcionka.offsetMax.y + 5); // right, top
    }


    IEnumerator PobierzListeCzlonkowIOpis() {
        // Started without waiting, so the ranking labels fill in whenever that download ends,
        // independently of this list.
        StartCoroutine(PobierzRanking());
        // The template is switched on so its clones start active; it is switched off again once
        // all rows are cloned.
        Powerup_Panel_Obiekt.SetActive(true);
        Prawo_Obiekt.size = 0f;
        Nazwa_Spolki.text = Gra.abs.AAB;

        string link = Gra.abs.BBBAB + "ListaCzlonkowSpolki.php?spolka=" + UnityEngine.Networking.UnityWebRequest.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
        WWW www = new WWW(link);
        yield return www;
        // An empty response is treated as no connection and nothing else is done, so the old rows
        // stay on screen.
        if (www.text == "") {
            BrakInternetu.AB.NieMaInternetu();
        } else {
            string PelnaWiadomosc = www.text.Replace("<br/>", "\n");
            // The first character of the response is dropped before splitting.
            PelnaWiadomosc = PelnaWiadomosc.Remove(0, 1);

            List<string> DaneLista = PelnaWiadomosc.Split('\n').ToList();
            int Numerowanie = 0;
            if (ListaCzlonkowLista == null) ListaCzlonkowLista = new List<GameObject>();
            if (ListaCzlonkowLista.Count > 0) {
                foreach (GameObject slot in ListaCzlonkowLista) Destroy(slot);
                ListaCzlonkowLista.Clear(); 
            }
            Dictionary<string, int> DaneCzlonkow = new Dictionary<string, int>();
            Dictionary<string, string> DatyDolaczeniaCzlonkow = new Dictionary<string, string>();
            Dictionary<string, string> DatyOstatniejWiadomosci = new Dictionary<string, string>();
            bool Mojarank = false;
            // Drops the last piece of the split, the text after the final newline.
            DaneLista.RemoveAt(DaneLista.Count - 1);
            // Each member takes four lines: name, rank, join date and last message date. For
            // example ["Ala","Prezes","d1","","Ola","Zwykla","d2","d3"] gives Ala key 0 with
            // message date "0" and Ola key 2. A repeated name makes Add throw, and a rank outside
            // the three known values adds no entry to DaneCzlonkow.
            for (int b = 0; b < DaneLista.Count; b += 4) {
                // Rank becomes a sort key: Prezes 0, ZastepcaPrezesa 1, Zwykla 2.
                if (DaneLista[b + 1] == "Zwykla") DaneCzlonkow.Add(DaneLista[b], 2);
                else if (DaneLista[b + 1] == "ZastepcaPrezesa") DaneCzlonkow.Add(DaneLista[b], 1);
                else if (DaneLista[b + 1] == "Prezes") {
                    Mojarank = true;
                    DaneCzlonkow.Add(DaneLista[b], 0);
                }

                if (DaneLista[b + 2] == string.Empty) DatyDolaczeniaCzlonkow.Add(DaneLista[b], "0");
                else DatyDolaczeniaCzlonkow.Add(DaneLista[b], DaneLista[b + 2]);

                if (DaneLista[b + 3] == string.Empty) DatyOstatniejWiadomosci.Add(DaneLista[b], "0");
                else DatyOstatniejWiadomosci.Add(DaneLista[b], DaneLista[b + 3]);
            }

            // With no Prezes listed, the stored "tak" flag for this company and a local rank other
            // than Prezes, the local nick is saved as Prezes. After a 0.5 s wait the whole
            // coroutine restarts, which also starts another PobierzRanking.
            if (Mojarank == false && PlayerPrefs.GetString("ZostalemPrezesem" + Gra.abs.AAB) == "tak" && Gra.abs.ABBB != Ranga.Prezes) {
                string dane = Gra.abs.BBBAB + "ZapiszRangeGracza.php?spolka=" +
                    UnityEngine.Networking.UnityWebRequest.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8) +
                    "&Nick=" + UnityEngine.Networking.UnityWebRequest.EscapeURL(Gra.abs.abt, System.Text.Encoding.UTF8) +
                    "&ranga=Prezes";
                WWW ustawierankprezesa = new WWW(dane);
                yield return ustawierankprezesa;
                yield return new WaitForSeconds(0.5f);
                Gra.abs.ABBB = Ranga.Prezes;
                StartCoroutine(PobierzListeCzlonkowIOpis());
                // Ends this run so the rows are built only by the restarted one.
                yield break;
            }

            // The ordered pairs are copied into a new dictionary, which the loop below enumerates
            // to lay out the rows.
            DaneCzlonkow = DaneCzlonkow.OrderBy(x => x.Value).ThenBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value);

            foreach (var entry in DaneCzlonkow.ToList()) {
                // A member named "." stops the layout; entries after it get no row.
                if (entry.Key == ".") break;
                
                // 1-based place shown in the first column.
                Numerowanie += 1;

                if (entry.Key == Gra.abs.abt) {
                    if (entry.Value == 0) AktywnyMenu = true;
                }

                // Template children: 0 is the marker kept only on the local player's row, 1 the
                // place, 2 the name, 3 the rank label, 4 the last message date and 5 the join
                // date.
                GameObject slot = Instantiate(Powerup_Panel_Obiekt);
                Text Numer_Miejsce_Ranking = slot.transform.GetChild(1).gameObject.GetComponent<Text>();
                Numer_Miejsce_Ranking.text = Numerowanie.ToString();

                Text Nazwa_Gracza_Ranking = slot.transform.GetChild(2).gameObject.GetComponent<Text>();
                Nazwa_Gracza_Ranking.text = entry.Key;

                // The key is turned back into the rank string only to choose the translated label.
                string OE = string.Empty;
                if (entry.Value == 2) OE = "Zwykla";
                else if (entry.Value == 1) OE = "ZastepcaPrezesa";
                else OE = "Prezes";

                Text Type = slot.transform.GetChild(3).gameObject.GetComponent<Text>();
                if (OE == "Zwykla") Type.text = Tlumaczenia.instancja.Tlumaczenie("Gracz", null);
                else if (OE == "ZastepcaPrezesa") Type.text = Tlumaczenia.instancja.Tlumaczenie("Prawa ręka", null);
                else Type.text = Tlumaczenia.instancja.Tlumaczenie("Prezes", null);

                Text DataDolaczenia = slot.transform.GetChild(5).gameObject.GetComponent<Text>();
                Text DataWiadomosci = slot.transform.GetChild(4).gameObject.GetComponent<Text>();

                DataDolaczenia.text = DatyDolaczeniaCzlonkow[entry.Key];
                DataWiadomosci.text = DatyOstatniejWiadomosci[entry.Key];

                if (Nazwa_Gracza_Ranking.text == Gra.abs.abt) {
                    ZmienWygladCzcionki(Numer_Miejsce_Ranking);
                    ZmienWygladCzcionki(Nazwa_Gracza_Ranking);
                    ZmienWygladCzcionki(Type);
                    ZmienWygladCzcionki(DataWiadomosci);
                    ZmienWygladCzcionki(DataDolaczenia);

                }
                else slot.transform.GetChild(0).gameObject.SetActive(false);

                // After reparenting, localScale is reset to 1 because SetParent keeps the world
                // transform by default.
                slot.transform.SetParent(ListaCzlonkowWGO.transform);
                slot.transform.localScale = new Vector3(1, 1, 1);
                ListaCzlonkowLista.Add(slot);
            }
            
            // At least one blank row is always added, plus enough to reach ten members: 3 members
            // get 1 + 7 = 8 blanks (11 rows), while 12 members get 1 blank (13 rows).
            bool SpolkaJestZaMala = ListaCzlonkowLista.Count < 10;
            int ile_czlonkow_brakuje = 1;
            if (SpolkaJestZaMala) ile_czlonkow_brakuje += (10 - ListaCzlonkowLista.Count);

            for (int i = 0; i < ile_czlonkow_brakuje; i++) {
                GameObject slot = Instantiate(Powerup_Panel_Obiekt);
                slot.transform.GetChild(0).gameObject.SetActive(false);
                slot.transform.GetChild(1).gameObject.GetComponent<Text>().text = string.Empty;
                slot.transform.GetChild(2).gameObject.GetComponent<Text>().text = string.Empty;
                slot.transform.GetChild(3).gameObject.GetComponent<Text>().text = string.Empty;
                slot.transform.GetChild(4).gameObject.GetComponent<Text>().text = string.Empty;
                slot.transform.GetChild(5).gameObject.GetComponent<Text>().text = string.Empty;
                slot.transform.SetParent(ListaCzlonkowWGO.transform);
                slot.transform.localScale = new Vector3(1, 1, 1);
                ListaCzlonkowLista.Add(slot);
            }
            Powerup_Panel_Obiekt.SetActive(false);
            // A value of 1 scrolls the list to the top.
            PanelZRankingiem_ScrollRect.verticalNormalizedPosition = 1.0f;
    
            yield return new WaitForSeconds(0.2f);

            // The description label is shown only while the notifications panel is inactive.
            if (!Notifications_Panel_Obiekt.activeInHierarchy) Spolka_OpisZakladkiNapisPanel_Obiekt.SetActive(true);

            link = Gra.abs.BBBAB + "PobierzOpis.php?spolka=" + UnityEngine.Networking.UnityWebRequest.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
            www = new WWW(link);
            yield return www;

            // The description response goes into this label with no empty check.
            IloscCzlonkow_Text.text = www.text;
            // The overlay is made transparent here, and PoUlamkuSekundy makes it opaque again.
            WyszarzeniePanelu.color = new Color(1, 1, 1, 0);
            Spolka_PrzebieralniaNapisPanel_Obiekt.SetActive(true);
            CanvasGroup TrybWychodzenia = Spolka_PrzebieralniaNapisPanel_Obiekt.GetComponent<CanvasGroup>();
            // Any CanvasGroup on that panel is removed.
            if (TrybWychodzenia != null) Destroy(TrybWychodzenia);
            StartCoroutine(PoUlamkuSekundy());
    
        }
    }

    /// <summary>
    /// 0.4 s after the list loads, the scroll view switches to elastic movement, then to clamped
    /// after another 0.4 s. It then restores the overlay and, if the power menu panel sits left of
    /// x = -1000, runs AnimacjaOkien.B.Okno on it with false.
    /// </summary>
    IEnumerator PoUlamkuSekundy()
    {
        yield return new WaitForSeconds(0.4f); PanelZRankingiem_ScrollRect.movementType = ScrollRect.MovementType.Elastic;
        yield return new WaitForSeconds(0.4f); PanelZRankingiem_ScrollRect.movementType = ScrollRect.MovementType.Clamped;

        WyszarzeniePanelu.color = new Color(1, 1, 1, 1);
        if (SpolkaListaCzlonkow.instance.PowerMenu_Panel_Rect.anchoredPosition.x < -1000)
            StartCoroutine(AnimacjaOkien.B.Okno(SpolkaListaCzlonkow.instance.PowerMenu_Panel_Rect,false));
    }

    public void Spolka() {
        Restaurant_PrzebieralniaPanel_Obiekt.SetActive(true);
        Samouczek.Instance.WlaczOpisZakladki(2);

        // An empty company name opens the list of companies instead of loading members.
        if (Gra.abs.AAB == string.Empty) {
            ListaSpolek.instance.WlaczListeSpolek();
        }
        else {
            global::Spolka.instancja.ListaCzlonkowiePrzyciski();
            StartCoroutine(PobierzListeCzlonkowIOpis());
        }
        
    }

    IEnumerator PobierzRanking() {
        string link = Gra.abs.BBBAB + "PobierzWynikiGraczyFabryka.php";
        WWW www = new WWW(link);
        yield return www;
        string PelnaWiadomosc = www.text.Replace("<br/>", "\n");
        PelnaWiadomosc = PelnaWiadomosc.Remove(0, 1);

        // Unlike the member list, empty lines are discarded here.
        var DaneLista = PelnaWiadomosc.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();

        List<WynikiGracza> DaneGraczyAPB = new List<WynikiGracza>();
        // Records have five lines, and the last two are parsed as ints. When one fails, a-- and
        // then a += 5 move the window forward by only four, so a failure at a = 0 retries at a =
        // 4. A read past the end is caught in the same way, and the loop still ends.
        for (int a = 0; a < DaneLista.Count; a += 5)
        {
            try { DaneGraczyAPB.Add(new WynikiGracza(DaneLista[a], DaneLista[a + 1], DaneLista[a + 2], Convert.ToInt32(DaneLista[a + 3]), Convert.ToInt32(DaneLista[a + 4]))); }
            catch { a--; }
        }

        // Counts players per company, skipping players with an empty company.
        Dictionary<string, int> Ile_Graczy_w_Spolkach_AP = new Dictionary<string, int>();
        foreach (var gracz in DaneGraczyAPB)
        {
            if (gracz.B != string.Empty)
            {
                if (!Ile_Graczy_w_Spolkach_AP.ContainsKey(gracz.B)) Ile_Graczy_w_Spolkach_AP.Add(gracz.B, 1);
                else Ile_Graczy_w_Spolkach_AP[gracz.B] += 1;
            }
        }

        //Spolki + Wynik 
        Dictionary<string, int> Sumaryczny_Wynik_Spolki = new Dictionary<string, int>();
        // Sums AAB per company, skipping empty names and "//".
        foreach (var gracz in DaneGraczyAPB)
        {
            if (gracz.B != string.Empty && gracz.B != "//")
            {
                if (!Sumaryczny_Wynik_Spolki.ContainsKey(gracz.B)) Sumaryczny_Wynik_Spolki.Add(gracz.B, gracz.AAB);
                else Sumaryczny_Wynik_Spolki[gracz.B] += gracz.AAB;
            }
        }

        List<WynikiSpolki> SumaryczneWyniki = new List<WynikiSpolki>();
        foreach (var kopia in Ile_Graczy_w_Spolkach_AP) {
            // "//" gets no leaderboard entry; every other company counted above also has a sum,
            // because both loops see the same players.
            if (kopia.Key == "//") { }
            else SumaryczneWyniki.Add(new WynikiSpolki(kopia.Key, kopia.Value, Sumaryczny_Wynik_Spolki[kopia.Key]));
        }

        // Highest total first.
        SumaryczneWyniki.Sort(delegate (WynikiSpolki A, WynikiSpolki B) { return B.AB.CompareTo(A.AB); });
        int RankingIndex = 0;
        // Totals seen so far, including the current one, are passed to TaSamaIloscPunktow.
        List<long> AlwaysUpdate = new List<long>();

        foreach (var kopia in SumaryczneWyniki)
        {
            bool MojaSpolka = Gra.abs.AAB == kopia.A;
            RankingIndex = RankingIndex + 1;
            AlwaysUpdate.Add(kopia.AB);
            if (MojaSpolka)
            {
                // The returned count is subtracted from the 1-based position: place 3 with a
                // result of 1 is shown as 2.
                int Ile_Miejsc_Wyzej = Singleton<Ranking>.Instance.TaSamaIloscPunktow(kopia.AB, AlwaysUpdate);
                Dolaczycz_ListaSpolek_NazwaSpolki.text = Tlumaczenia.instancja.Tlumaczenie("Ranking:", null) + " " + (RankingIndex - Ile_Miejsc_Wyzej);
                Dolaczycz_ListaSpolek_Napis.text = kopia.AB.ToString();
            }
        }
    }

}
