/*
 * Runs the panel for joining a company picked from a list row. WlaczDolaczenieDoSpolki opens it,
 * remembers the row's WierszSpolki, and loads the company's description and stored password hash
 * from the server. Dolacz then joins at once when that hash is empty, or shows the password panel,
 * where HasloJestPrawidlowe checks the typed text. A join is a ZapiszGracza.php request; only on
 * success does local state change. The panel must be opened first, because every later step reads
 * the remembered row.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text;

public class DolaczenieDoSpolki : MonoBehaviour
{
    public GameObject ObrazolMap;

    public Text textWklejaniaLogow;
    public Text textWklejaniaLogowwww;
    public Text textWklejaniaLogowww;
    public Text textWklejaniaLogowwwww;

    /// <summary>
    /// Set only in WlaczDolaczenieDoSpolkiWWW; Dolacz and HasloJestPrawidlowe read it without a
    /// null check.
    /// </summary>
    WierszSpolki wierszSpolki;

    public GameObject tloPanelu;
    public GameObject tloPanelu1;
    public InputField hasloSpolki;

    public void HasloJestPrawidlowe()
    {

        // Hashes the typed text with SHA-512 and compares it with the hashHasla fetched from
        // PobierzHaslo.php; on a match the password panel closes before the join starts.
        if (Singleton<Company>.Instance.GenerateSHA512Hash(hasloSpolki.text) == wierszSpolki.hashHasla)
        {
            ZamknijHaslo();
            StartCoroutine(DolaczDoSpolki(wierszSpolki.nazwa_spolki));

        }
        else
        {
            OtworzNieprawidloweHaslo();
        }
    }

    public void WlaczDolaczenieDoSpolki()
    {
        StartCoroutine(WlaczDolaczenieDoSpolkiWWW());
    }

    public void ZamknijDolaczenieDoSpolki()
    {
        ObrazolMap.SetActive(false);
    }

    /// <summary>
    /// The nick parameter receives the company name, while the player's name is taken from
    /// Gra.abs.abt.
    /// </summary>
    private IEnumerator DolaczDoSpolki(string nick)
    {

        string url = Gra.abs.BBBAB + "ZapiszGracza.php?Nick=" + WWW.EscapeURL(Gra.abs.abt, Encoding.UTF8) + "&nazwaSpolki=" + WWW.EscapeURL(nick, Encoding.UTF8) + "&ranga=" + WWW.EscapeURL("Zwykla", Encoding.UTF8) + "&pieniadze=" + WWW.EscapeURL(Gra.abs.BAB.ToString(), Encoding.UTF8) + "&zdobytePieniadze=" + WWW.EscapeURL(Gra.abs.BBB.ToString(), Encoding.UTF8) + "&fani=" + WWW.EscapeURL(Gra.abs.AABB.ToString(), Encoding.UTF8) + "&prestiz=" + WWW.EscapeURL(Gra.abs.ABAB.ToString(), Encoding.UTF8) + "&krysztaly=" + WWW.EscapeURL(Gra.abs.ABB.ToString(), Encoding.UTF8);
        WWW www = new WWW(url);

        yield return www;
        // Only the exact reply "." counts as success; any other reply leaves prefs, rank and
        // panels unchanged and shows nothing.
        if (www.text == ".")
        {
            Osiagniecia.instancja.DodajIlosc("Dołącz do spółki", 1);
            PlayerPrefs.SetString("Spolka", nick);
            PlayerPrefsManager.Save();
            Gra.abs.AAB = nick;
            ZamknijDolaczenieDoSpolki();
            ListaSpolek.instance.ZamknijListeSpolek();
            RangaGracza.B.ZapiszRange(Gra.abs.abt, "Zwykla");
            Gra.abs.ABBB = Ranga.Zwykla;

            // The member list and upgrade levels are refreshed only after a one-second wait.
            yield return new WaitForSeconds(1f);
            SpolkaListaCzlonkow.instance.Spolka();
            StartCoroutine(SpolkaUlepszenia.A.PobierzPoziomyUlepszen());
            PlayerPrefs.SetString("DataDolaczeniaDoSpolki", Gra.abs.ZamienDateNaString(DateTime.UtcNow));
        }
    }

    public void Dolacz()
    {
        // An empty hash means no password. The hash is filled in only after the second request in
        // WlaczDolaczenieDoSpolkiWWW completes.
        if (wierszSpolki.hashHasla == string.Empty)
        {
            StartCoroutine(DolaczDoSpolki(wierszSpolki.nazwa_spolki));
        }
        else
        {
            Haslo();
        }
    }

    private void Haslo()
    {
        tloPanelu.SetActive(true);
    }

    /// <summary>
    /// Returns from the wrong-password panel to the password entry panel; OtworzNieprawidloweHaslo
    /// does the reverse.
    /// </summary>
    public void ZamknijNieprawidloweHaslo()
    {
        tloPanelu.SetActive(true);
        tloPanelu1.SetActive(false);
    }
    public void OtworzNieprawidloweHaslo()
    {
        tloPanelu.SetActive(false);
        tloPanelu1.SetActive(true);
    }

    private IEnumerator WlaczDolaczenieDoSpolkiWWW()
    {
        // Does nothing when Gra.abs.AAB is set, which a successful join does with the company
        // name.
        if (Gra.abs.AAB == string.Empty)
        {
            tloPanelu1.SetActive(false);
            ObrazolMap.SetActive(true);

            // Assumes the clicked button's parent holds the WierszSpolki; otherwise this yields
            // null.
            wierszSpolki = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.GetComponent<WierszSpolki>();

            textWklejaniaLogow.text = Tlumaczenia.instancja.Tlumaczenie("Czy chcesz dołączyć do /1/", new List<string> { wierszSpolki.nazwa_spolki }) + "?";

            string url = Gra.abs.BBBAB + "PobierzOpis.php?spolka=" + WWW.EscapeURL(wierszSpolki.nazwa_spolki, Encoding.UTF8);

            WWW www = new WWW(url);
            yield return www;
            // Strips the <Opis> wrapper tags from the server reply.
            wierszSpolki.opisSpolki = www.text.Replace("<Opis>", string.Empty).Replace("</Opis>", string.Empty);
            textWklejaniaLogowwww.text = wierszSpolki.opisSpolki;

            textWklejaniaLogowww.text = string.Concat(wierszSpolki.aktualnePunkty, "/", wierszSpolki.PotrzebnePunkty);
            textWklejaniaLogowwwww.text = wierszSpolki.poziomSpolki.ToString();

            string url2 = Gra.abs.BBBAB + "PobierzHaslo.php?spolka=" + WWW.EscapeURL(wierszSpolki.nazwa_spolki, Encoding.UTF8);

            WWW www2 = new WWW(url2);
            yield return www2;
            string haslo = www2.text;
            wierszSpolki.hashHasla = haslo;

        }
    }

    public void ZamknijHaslo()
    {
        tloPanelu.SetActive(false);
    }
}
