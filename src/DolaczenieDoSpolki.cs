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

    WierszSpolki wierszSpolki;

    public GameObject tloPanelu;
    public GameObject tloPanelu1;
    public InputField hasloSpolki;

    public void HasloJestPrawidlowe()
    {

        if (WymaganiaSpolki.Instancja.WygenerujSHA512(hasloSpolki.text) == wierszSpolki.hashHasla)
        {
            ZamknijHaslo();
            StartCoroutine(DolaczDoSpolki(wierszSpolki.nazwaSpolki));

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

    private IEnumerator DolaczDoSpolki(string nick)
    {

        string url = Gra.abs.UrlForRoot + "ZapiszGracza.php?Nick=" + WWW.EscapeURL(Gra.abs.NickGracza, Encoding.UTF8) + "&nazwaSpolki=" + WWW.EscapeURL(nick, Encoding.UTF8) + "&ranga=" + WWW.EscapeURL("Zwykla", Encoding.UTF8) + "&pieniadze=" + WWW.EscapeURL(Gra.abs.PracaGracza.ToString(), Encoding.UTF8) + "&zdobytePieniadze=" + WWW.EscapeURL(Gra.abs.SredniZarobek.ToString(), Encoding.UTF8) + "&fani=" + WWW.EscapeURL(Gra.abs.FaniGracza.ToString(), Encoding.UTF8) + "&prestiz=" + WWW.EscapeURL(Gra.abs.ReputacjaGracza.ToString(), Encoding.UTF8) + "&krysztaly=" + WWW.EscapeURL(Gra.abs.PlayerCrystals.ToString(), Encoding.UTF8);
        WWW www = new WWW(url);

        yield return www;
        if (www.text == ".")
        {
            Osiagniecia.instancja.DodajIlosc("Dołącz do spółki", 1);
            PlayerPrefs.SetString("Spolka", nick);
            PlayerPrefsManager.Save();
            Gra.abs.SpolkaGracza = nick;
            ZamknijDolaczenieDoSpolki();
            ListaSpolek.instance.ZamknijListeSpolek();
            RangaGracza.B.ZapiszRange(Gra.abs.NickGracza, "Zwykla");
            Gra.abs.PlayerRank = Ranga.Zwykla;

            yield return new WaitForSeconds(1f);
            SpolkaListaCzlonkow.instance.Spolka();
            StartCoroutine(SpolkaUlepszenia.A.PobierzPoziomyUlepszen());
            PlayerPrefs.SetString("DataDolaczeniaDoSpolki", Gra.abs.ZamienDateNaString(DateTime.UtcNow));
        }
    }

    public void Dolacz()
    {
        if (wierszSpolki.hashHasla == string.Empty)
        {
            StartCoroutine(DolaczDoSpolki(wierszSpolki.nazwaSpolki));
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
        if (Gra.abs.SpolkaGracza == string.Empty)
        {
            tloPanelu1.SetActive(false);
            ObrazolMap.SetActive(true);

            wierszSpolki = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.GetComponent<WierszSpolki>();

            textWklejaniaLogow.text = Tlumaczenia.instancja.Tlumaczenie("Czy chcesz dołączyć do /1/", new List<string> { wierszSpolki.nazwaSpolki }) + "?";

            string url = Gra.abs.UrlForRoot + "PobierzOpis.php?spolka=" + WWW.EscapeURL(wierszSpolki.nazwaSpolki, Encoding.UTF8);

            WWW www = new WWW(url);
            yield return www;
            wierszSpolki.opisSpolki = www.text.Replace("<Opis>", string.Empty).Replace("</Opis>", string.Empty);
            textWklejaniaLogowwww.text = wierszSpolki.opisSpolki;

            textWklejaniaLogowww.text = string.Concat(wierszSpolki.czlonkowie, "/", wierszSpolki.maksymalneMiejsca);
            textWklejaniaLogowwwww.text = wierszSpolki.poziomSpolki.ToString();

            string url2 = Gra.abs.UrlForRoot + "PobierzHaslo.php?spolka=" + WWW.EscapeURL(wierszSpolki.nazwaSpolki, Encoding.UTF8);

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
