/*
 * Lets a user pick a member of the current company from one dropdown and a new rank from a second,
 * then sends the chosen rank to a server script. WlaczWybieranieRangiGracza resets the window,
 * fills the rank dropdown and starts a download of the member list; the window is shown only after
 * that list arrives. Update watches both dropdowns open and close, then copies each choice into
 * its label. Two flags, one per dropdown, must both be set before the save button turns on;
 * ZapiszRange then builds the request from the chosen nick and rank.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RangaGracza : MonoBehaviour {

    public GameObject A;
    public static RangaGracza B;

    public Dropdown AB;
    public Dropdown BB;

    /// <summary>
    /// Nick-to-rank map rebuilt from each server response; its keys are the only entries of
    /// dropdown AB.
    /// </summary>
    private Dictionary<string, Ranga> AAB;

    public Text BAB;
    /// <summary>
    /// Rank picked in dropdown BB, turned into the text sent by ZapiszRange.
    /// </summary>
    private Ranga ABB;

    public Text BBB;

    private DropdownRozwinicie AAAB;
    private DropdownRozwinicie BAAB;

    /// <summary>
    /// Set once a player has been picked; with BBAB it gates the save button.
    /// </summary>
    private bool ABAB;
    private bool BBAB;

    public Button AABB;
    public Text BABB;
    public Text ABBB;

    /// <summary>
    /// Sprawdź czy można włączyć <see cref="AABB"/> (czy włączyć <see cref="UnityEngine.UI.Selectable.interactable"/>)
    /// </summary>
    public void CzyMoznaWlaczcPrzyciskZapisz() {
        if (ABAB && BBAB)
            AABB.interactable = true;
    }

    /// <summary>
    /// Zapamiętanie instancji
    /// </summary>
    private void Start() {
        B = this;
    }

    /// <summary>
    /// Wyłączenie okna wybierania gracza i uprawnień dla niego
    /// </summary>
    public void ZamknijWybieranieRangiGracza() {
        A.SetActive(false);
    }

    /// <summary>
    /// Wybór uprawnień
    /// </summary>
    public void Uprawnienia() {
        // Options are matched by their text: the first two are compared upper-cased, the third as
        // returned. If nothing matches, ABB keeps its old value but BBAB is still set below.
        if (BB.options[BB.value].text == Tlumaczenia.instancja.Tlumaczenie("Gracz", null).ToUpper()) {
            BAB.text = Tlumaczenia.instancja.Tlumaczenie("- brak", null);
            ABB = Ranga.Zwykla;
        } else if (BB.options[BB.value].text == Tlumaczenia.instancja.Tlumaczenie("Prawa ręka", null).ToUpper()) {
            BAB.text = Tlumaczenia.instancja.Tlumaczenie("- rozdaj punkty ulepszeń \n - ustaw opis \n - wyrzuć gracza (z rangą ZWYKŁA)", null);
            ABB = Ranga.ZastepcaPrezesa;
        } else if (BB.options[BB.value].text == Tlumaczenia.instancja.Tlumaczenie("PREZES", null)) {
            BAB.text = Tlumaczenia.instancja.Tlumaczenie("- rozwiąż spółkę \n - rozdaj punkty ulepszeń \n - ustaw opis \n - ustaw rangę gracza \n - ustaw wymagania \n - wyrzuć gracza", null);
            ABB = Ranga.Prezes;
        }
        BBAB = true;
        CzyMoznaWlaczcPrzyciskZapisz();
    }

    /// <summary>
    /// Aktualizacja wybranego gracza
    /// </summary>
    public void WybranyGracz() {
        // Throws if the selected text is not a key, so this relies on AB being filled from AAB.
        Ranga ranga = AAB[AB.options[AB.value].text];
        if (ranga == Ranga.Zwykla) {
            BBB.text = Tlumaczenia.instancja.Tlumaczenie("Aktualna ranga:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Gracz", null).ToUpper();
        } else if (ranga == Ranga.ZastepcaPrezesa) {
            BBB.text = Tlumaczenia.instancja.Tlumaczenie("Aktualna ranga:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Prawa ręka", null).ToUpper();
        } else if (ranga == Ranga.Prezes) {
            BBB.text = Tlumaczenia.instancja.Tlumaczenie("Aktualna ranga:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("PREZES", null);
        }

        if (!ABAB)
            ABAB = true;

        CzyMoznaWlaczcPrzyciskZapisz();
    }

    /// <summary>
    /// Włączenie okna wybierania gracza (dropdown 'Gracze')
    /// </summary>
    public void WlaczWybieranieRangiGracza() {
        // StartCoroutine runs the download only up to its first yield, so the rest of it,
        // including reading BB, runs after the resets below.
        ABB = Ranga.Zwykla;

        // Pobierz listę graczy w spółce
        StartCoroutine(PobierzOsobyWSpolce());

        // Informacja
        BB.options.Clear();
        BB.options.Add(new Dropdown.OptionData(Tlumaczenia.instancja.Tlumaczenie("Gracz", null).ToUpper()));
        BB.options.Add(new Dropdown.OptionData(Tlumaczenia.instancja.Tlumaczenie("Prawa ręka", null).ToUpper()));
        BB.options.Add(new Dropdown.OptionData(Tlumaczenia.instancja.Tlumaczenie("PREZES", null)));
        BBB.text = string.Empty;
        AAAB = DropdownRozwinicie.Brak;
        BAAB = DropdownRozwinicie.Brak;
        ABAB = false;
        BBAB = false;
        AABB.interactable = false;
    }

    /// <summary>
    /// Pobranie graczy ze spółki
    /// </summary>
    private IEnumerator PobierzOsobyWSpolce() {
        // The company parameter is URL-escaped as UTF-8 before being appended.
        string url = Gra.abs.BBBAB + "ListaCzlonkowSpolki.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
        WWW www = new WWW(url);
        yield return www;
        // An empty body is treated as a failed request; the window is then never shown.
        if (www.text == string.Empty) {
            BrakInternetu.AB.NieMaInternetu();
            yield break;
        }

        string degraded = www.text.Replace("<br/>", "\n");
        // Drops the first character of the response before splitting.
        degraded = degraded.Remove(0, 1);

        // The body is read in groups of four lines: nick, rank, then two lines that are ignored.
        // For example, eight records' worth of 33 lines loses the empty last one, leaving 32, read
        // at indexes 0, 4, ... 28.
        List<string> lines = degraded.Split('\n').ToList();

        AAB = new Dictionary<string, Ranga>();

        AB.options.Clear();

        // Usunięcie ostatniego elementu
        lines.RemoveAt(lines.Count - 1);
        // Pobranie Nick oraz Ranga gracza
        for (int i = 0; i < lines.Count; i += 4) {
            lines[i] = lines[i];
            var b = lines[i + 1];
            // Only members ranked Zwykla or ZastepcaPrezesa are added, so others never appear in
            // the dropdown; a repeated nick would make Add throw.
            if (b == "Zwykla") {
                AAB.Add(lines[i], Ranga.Zwykla);
            } else if (b == "ZastepcaPrezesa") {
                AAB.Add(lines[i], Ranga.ZastepcaPrezesa);
            }
        }

        // Dropdown nazwy graczy spółki
        List<string> names = AAB.Keys.ToList();

        // Sorted so the dropdown lists nicks alphabetically rather than in server order.
        names.Sort();
        foreach (string n in names) {
            AB.options.Add(new Dropdown.OptionData(n));
        }

        // With no eligible members the player dropdown is disabled, so the save button can never
        // be enabled.
        if (AB.options.Count == 0) {
            AB.interactable = false;
        } else {
            AB.interactable = true;
        }
        A.SetActive(true);

        // Informacja
        BABB.text = Tlumaczenia.instancja.Tlumaczenie("Wybierz gracza...", null);
        ABBB.text = Tlumaczenia.instancja.Tlumaczenie("Wybierz rangę...", null);
        BAB.text = string.Empty;

        // Ustaw rangę zgodnie z wybraną opcją
        if (BB.options[BB.value].text == Tlumaczenia.instancja.Tlumaczenie("Gracz", null).ToUpper()) {
            ABB = Ranga.Zwykla;
        } else if (BB.options[BB.value].text == Tlumaczenia.instancja.Tlumaczenie("Prawa ręka", null).ToUpper()) {
            ABB = Ranga.ZastepcaPrezesa;
        } else if (BB.options[BB.value].text == Tlumaczenia.instancja.Tlumaczenie("PREZES", null)) {
            ABB = Ranga.Prezes;
        }
    }

    /// <summary>
    /// Zapisanie rangi wybranego gracza w spółce
    /// </summary>
    /// <param name="nick">Nick gracza</param>
    /// <param name="ranga">Nowa ranga dla gracza</param>
    public void ZapiszRange(string nick, string ranga) {
        // Przekaż do innej metody
        StartCoroutine(ZapiszRangeWWW(nick, ranga));
    }

    /// <summary>
    /// Ustaw nową range dla gracza w trakcie w spółce
    /// </summary>
    public void ZapiszRange() {
        string nick = string.Empty;
        string rank = string.Empty;

        // nick stays empty when the selected text is not a key of AAB.
        foreach (KeyValuePair<string, Ranga> d in AAB) {
            if (d.Key == AB.options[AB.value].text) {
                nick = AB.options[AB.value].text;
                break;
            }
        }

        // rank stays empty if ABB holds none of these three values.
        if (ABB == Ranga.Zwykla) {
            rank = "Zwykla";
        } else if (ABB == Ranga.ZastepcaPrezesa) {
            rank = "ZastepcaPrezesa";
        } else if (ABB == Ranga.Prezes) {
            rank = "Prezes";
        }

        // Przekaż do innej metody
        ZapiszRange(nick, rank);
    }

    /// <summary>
    /// Zapisanie rangi gracza
    /// </summary>
    /// <param name="nick">Nick gracza</param>
    /// <param name="ranga">Nowa ranga dla gracza</param>
    private IEnumerator ZapiszRangeWWW(string nick, string ranga) {
        string url = Gra.abs.BBBAB +
            "ZapiszRangeGracza.php?spolka=" +
            WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8) + "&Nick=" +
            WWW.EscapeURL(nick, System.Text.Encoding.UTF8) + "&ranga=" +
            WWW.EscapeURL(ranga, System.Text.Encoding.UTF8);
        WWW www = new WWW(url);
        // The response is not inspected; the steps below run whether or not the save succeeded.
        yield return www;

        // Prezes, który przekazał rangę prezesa, zostaje zwykłym graczem
        if (Gra.abs.ABBB == Ranga.Prezes && ranga == "Prezes") {
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(ZapiszRangeWWW(Gra.abs.abt, "Zwykla"));
            Gra.abs.ABBB = Ranga.Zwykla;
            Spolka.instancja.przyciskOpcji1.interactable = false;
            Spolka.instancja.przyciskOpcji2.interactable = false;
            Spolka.instancja.przyciskOpcji3.interactable = true;
            Spolka.instancja.przyciskOpcji4.interactable = false;
            Spolka.instancja.przyciskOpcji5.interactable = false;
            Spolka.instancja.przyciskOpcji6.interactable = false;
        }

        if (this.A.activeInHierarchy) {
            ZamknijWybieranieRangiGracza();
        }
    }

    /// <summary>
    /// Obserwacja rozwinięcia dropdown 'Gracze' oraz 'Uprawnienia' i zastosowanie wybranej opcji
    /// </summary>
    private void Update() {
        // A child count of 4 is taken as the list being open and 3 as closed; the placeholder
        // check limits tracking to before a choice is made.
        if (AAAB == DropdownRozwinicie.Brak &&
            AB.gameObject.transform.childCount == 4 &&
            BABB.text == Tlumaczenia.instancja.Tlumaczenie("Wybierz gracza...", null)) {
            AAAB = DropdownRozwinicie.Rozwiniety;
        }

        if (AAAB == DropdownRozwinicie.Rozwiniety &&
            AB.gameObject.transform.childCount == 3 &&
            BABB.text == Tlumaczenia.instancja.Tlumaczenie("Wybierz gracza...", null)) {
            // Zastosuj wybranego gracza
            AAAB = DropdownRozwinicie.Zwiniety;
        }

        // Once collapsed, the label is replaced by the nick, so the placeholder checks fail and
        // this state stays; WybranyGracz then runs every frame until the window is reopened.
        if (AAAB == DropdownRozwinicie.Zwiniety) {
            BABB.text = AB.options[AB.value].text;
            WybranyGracz();
        }

        // ------- Drugi dropdown --------
        if (BAAB == DropdownRozwinicie.Brak &&
            BB.gameObject.transform.childCount == 4 &&
            ABBB.text == Tlumaczenia.instancja.Tlumaczenie("Wybierz rangę...", null)) {
            BAAB = DropdownRozwinicie.Rozwiniety;
        }

        if (BAAB == DropdownRozwinicie.Rozwiniety &&
            BB.gameObject.transform.childCount == 3 &&
            ABBB.text == Tlumaczenia.instancja.Tlumaczenie("Wybierz rangę...", null)) {
            // Zastosuj wybraną rangę
            BAAB = DropdownRozwinicie.Zwiniety;
        }

        // Same scheme for the rank dropdown: the chosen text is copied to the label each frame,
        // and only the flag and button check run here, not Uprawnienia.
        if (BAAB == DropdownRozwinicie.Zwiniety) {
            ABBB.text = BB.options[BB.value].text;
            if (!BBAB)
                BBAB = true;
            CzyMoznaWlaczcPrzyciskZapisz();
        }
    }
}
