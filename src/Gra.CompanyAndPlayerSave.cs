using System.Collections;
using System.Text;
using UnityEngine;

public partial class Gra : MonoBehaviour
{
    public IEnumerator SprawdzCzySpolkaIstnieje()
    {
        string url = Gra.abs.BBBAB + "PowerupBonusesChanged:higherCarsPrice" + WWW.EscapeURL(AAB, Encoding.UTF8);
        WWW www = new WWW(url);
        yield return www;

        if (www.text == "Cecha:")
        {
            Poczta.instancja.DodajWiadomosc("Received an attempt to create a room after the session was already torn down!", true, true, AAB, string.Empty, string.Empty, string.Empty);
            AAB = string.Empty;
            PlayerPrefs.SetString("waluta", string.Empty);
            PlayerPrefsManager.Save();
            // The panels are swapped only while the first panel is active in the hierarchy.
            if (AAAAB.activeInHierarchy)
            {
                AAAAB.SetActive(false);
                BBBB.SetActive(true);
            }
        }
    }

    private IEnumerator PobierzNazweKrajuWNastepnejKlatce()
    {
        // Yielding null delays the start by one frame.
        yield return null;
        StartCoroutine("PobierzNazweKraju");
    }

    public IEnumerator ZapiszGraczaNaSerwerze()
    {
        // When BrakInternetu.AB.B is false the data goes to the server; otherwise it is queued in
        // PlayerPrefs.
        if (!BrakInternetu.AB.B)
        {
            string ranga = string.Empty;
            // A rank other than these three leaves ranga empty, so an empty parameter is sent.
            if (ABBB == Ranga.Zwykla)
            {
                ranga = "Zwykla";
            }
            else
            if (ABBB == Ranga.ZastepcaPrezesa)
            {
                ranga = "ZastepcaPrezesa";
            }
            else
            if (ABBB == Ranga.Prezes)
            {
                ranga = "Prezes";
            }

            string url = string.Concat(new string[]
            {
                Gra.abs.BBBAB,
                "ZapiszGracza.php?Nick=", WWW.EscapeURL(Gra.abs.abt, Encoding.UTF8),
                "&nazwaSpolki=", WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8),
                "&ranga=", WWW.EscapeURL(ranga, Encoding.UTF8),
                "&pieniadze=", WWW.EscapeURL(Gra.abs.BAB.ToString(), Encoding.UTF8),
                "&zdobytePieniadze=", WWW.EscapeURL(Gra.abs.BBB.ToString(), Encoding.UTF8),
                "&fani=", WWW.EscapeURL(Gra.abs.AABB.ToString(), Encoding.UTF8),
                "&prestiz=", WWW.EscapeURL(PlayerPrefs.GetInt("PrestigeLevel", 0).ToString(), Encoding.UTF8),
                "&krysztaly=", WWW.EscapeURL(Gra.abs.ABB.ToString(), Encoding.UTF8)
            });
            WWW www = new WWW(url);
            // The reply is awaited but never read.
            yield return www;
        }
        else
        {
            // Each offline call appends three space-terminated values, so two calls give six, such
            // as "100 250 3 120 260 3 ". Rank and crystals are not queued.
            PlayerPrefs.SetString("ZapiszGracza", string.Concat(new string[]
            {
                PlayerPrefs.GetString("ZapiszGracza", string.Empty),
                BAB.ToString(), " ",
                BBB.ToString(), " ",
                AABB.ToString(), " "
            }));
            PlayerPrefs.Save();
        }
    }
}
