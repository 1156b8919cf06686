using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public partial class Gra : MonoBehaviour {
    /// <summary>
    /// Coroutine: downloads the member list for company AAB, handles the local player's own
    /// expulsion, then announces other expelled members once each.
    /// </summary>
    IEnumerator WyrzucenieZeSpolki() {

        WWW stronaDruga = new WWW(abs.BBBAB + "ListaCzlonkowSpolki.php?spolka=" + WWW.EscapeURL(AAB, Encoding.UTF8));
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
            if (opcje[1 + i] == "Wyrzucony" && abt == opcje[i]) {
                // Zostałeś wyrzucony ze spółki
                Poczta.instancja.DodajWiadomosc("Zostałeś wyrzucony ze spółki.", false, false, "", "", "", "");
                AAB = "";
                PlayerPrefs.SetString("Spolka", "");
                PlayerPrefsManager.Save();

                if (AAAAB.activeInHierarchy) {
                    AAAAB.SetActive(false);
                    BBBB.SetActive(true);
                }
            }
        }

        // Skips the player's own entry; every other expelled member is announced once.
        for (int i = 0; i < opcje.Length; i += 4) {
            if (opcje[i] == abt) {
                continue;
            }

            if (opcje[1 + i] == "Wyrzucony") {
                string klucz = opcje[i] + " zostal wyrzucony ze spolki " + AAB;

                // The PlayerPrefs key marks the expulsion as announced, so each one is reported
                // only once per company.
                if (!PlayerPrefs.HasKey(klucz)) {
                    if (abt != opcje[i]) {
                        Poczta.instancja.DodajWiadomosc("/1/ został wyrzucony ze spółki.", true, false, opcje[i], "", "", "");
                    }
                    PlayerPrefs.SetString(klucz, "tak");
                    PlayerPrefsManager.Save();
                }
            }
        }
    }
}
