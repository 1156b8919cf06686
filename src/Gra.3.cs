using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameMaster;
using System.Linq;
using System.Text;

public partial class Gra : MonoBehaviour {
    /// <summary>
    /// Coroutine: downloads the member list for company nazwa, handles the local player's own
    /// expulsion, then announces other expelled members once each.
    /// </summary>
    IEnumerator WyrzucenieZeSpolki() {

        WWW stronaDruga = new WWW(adres + "ListaCzlonkowSpolki.php?spolka=" + WWW.EscapeURL(nazwa, Encoding.UTF8));
        yield return stronaDruga;

        string pobierz = stronaDruga.text.Replace("<br/>", "\n");
        // Drops the first character of the response before splitting; an empty response throws
        // here.
        pobierz = pobierz.Remove(0, 1);
        string[] opcje = pobierz.Split(new[] { '\n' }).ToList().ToArray();

        // Discards the last element, the empty piece after the trailing line break.
        opcje = opcje.Take(opcje.Length - 1).ToArray();

        // Records are read four lines apart: nick, then status one line later.
        for (int i = 0; i < opcje.Length; i += 4) {
            if (opcje[1 + i] == "Wyrzucony" && nickGracza == opcje[i]) {
                // Zostałeś wyrzucony ze spółki
                Poczta.instancja.DodajWiadomosc("Zostałeś wyrzucony ze spółki.", false, false, "", "", "", "");
                nazwa = "";
                PlayerPrefs.SetString("Spolka", "");
                PlayerPrefsManager.Save();

                if (blokada.activeInHierarchy) {
                    blokada.SetActive(false);
                    blokada2.SetActive(true);
                }
            }
        }

        // Stops at the player's own nick; only members listed before it are announced.
        for (int i = 0; i < opcje.Length; i += 2) {
            if (opcje[i] == nickGracza) {
                break;
            }

            if (opcje[1 + i] == "Wyrzucony") {
                string klucz = opcje[i] + " zostal wyrzucony ze spolki " + nazwa;

                // The PlayerPrefs key marks the expulsion as announced, so each one is reported
                // only once per company.
                if (!PlayerPrefs.HasKey(klucz)) {
                    if (nickGracza != opcje[i]) {
                        Poczta.instancja.DodajWiadomosc("/1/ został wyrzucony ze spółki.", true, false, opcje[i], "", "", "");
                    }
                    PlayerPrefs.SetString(klucz, "tak");
                    PlayerPrefsManager.Save();
                }
            }
        }
    }
}
