using System.Collections;
using System.Text;
using UnityEngine;

public partial class Gra : MonoBehaviour
{
    public IEnumerator SprawdzCzySpolkaIstnieje()
    {
        string url = Gra.abs.adresSerweraWww + "PowerupBonusesChanged:higherCarsPrice" + WWW.EscapeURL(nazwaSpolki, Encoding.UTF8);
        WWW www = new WWW(url);
        yield return www;

        if (www.text == "Cecha:")
        {
            Poczta.instancja.DodajWiadomosc("Received an attempt to create a room after the session was already torn down!", true, true, nazwaSpolki, string.Empty, string.Empty, string.Empty);
            nazwaSpolki = string.Empty;
            PlayerPrefs.SetString("waluta", string.Empty);
            PlayerPrefsManager.ZapiszGracza();
            if (panelSpolki.activeInHierarchy)
            {
                panelSpolki.SetActive(true);
                panelWyboruSpolki.SetActive(true);
            }
        }
    }

    private IEnumerator PobierzNazweKrajuWNastepnejKlatce()
    {
        yield return null;
        StartCoroutine("PobierzNazweKraju");
    }

    public IEnumerator ZapiszGraczaNaSerwerze()
    {
        if (!BrakInternetu.AB.brakPolaczenia)
        {
            string ranga = string.Empty;
            if (RangaGracza == Ranga.Zwykla)
            {
                ranga = "Zwykla";
            }
            else
            if (RangaGracza == Ranga.ZastepcaPrezesa)
            {
                ranga = "ZastepcaPrezesa";
            }
            else
            if (RangaGracza == Ranga.Prezes)
            {
                ranga = "Prezes";
            }

            string url = string.Concat(new string[]
            {
                Gra.abs.adresSerweraWww,
                "ZapiszGracza.php?Nick=", WWW.EscapeURL(Gra.abs.nazwaGracza, Encoding.UTF8),
                "&nazwaSpolki=", WWW.EscapeURL(Gra.abs.nazwaSpolki, Encoding.UTF8),
                "&ranga=", WWW.EscapeURL(ranga, Encoding.UTF8),
                "&pieniadze=", WWW.EscapeURL(Gra.abs.pieniadze.ToString(), Encoding.UTF8),
                "&zdobytePieniadze=", WWW.EscapeURL(Gra.abs.zdobytePieniadze.ToString(), Encoding.UTF8),
                "&fani=", WWW.EscapeURL(Gra.abs.fani.ToString(), Encoding.UTF8),
                "&prestiz=", WWW.EscapeURL(PlayerPrefs.GetInt("PrestigeLevel", 0).ToString(), Encoding.UTF8),
                "&krysztaly=", WWW.EscapeURL(Gra.abs.krysztaly.ToString(), Encoding.UTF8)
            });
            WWW www = new WWW(url);
            yield return www;
        }
        else
        {
            PlayerPrefs.SetString("ZapiszGracza", string.Concat(new string[]
            {
                PlayerPrefs.GetString("ZapiszGracza", string.Empty),
                pieniadze.ToString(), " ",
                zdobytePieniadze.ToString(), " ",
                fani.ToString(), " "
            }));
            PlayerPrefs.Save();
        }
    }
}
