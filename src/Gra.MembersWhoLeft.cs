/*
 * Downloads the member list for group abs.AAB, reads it as four-line records, and posts a mail
 * message for each member other than abt whose status is "Wyszedl". A PlayerPrefs key per member
 * and group prevents repeat messages.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Networking;

public partial class Gra : MonoBehaviour
{
    private IEnumerator OpuszczenieSpolki()
    {
        string url = abs.BBBAB + "ListaCzlonkowSpolki.php?spolka=" + WWW.EscapeURL(abs.AAB, System.Text.Encoding.UTF8);
        WWW www = new WWW(url);
        yield return www;

        string A = www.text.Replace("<br/>", "\n");
        // Drops the response's first character before splitting.
        A = A.Remove(0, "1".Length);
        List<string> list = A.Split('\n').ToList();
        // Drops the piece after the final separator.
        list.RemoveAt(list.Count - 1);
        // Name is at i, status at i+1.
        for (int i = 0; i < list.Count; i += 4)
        {
            if (list[i] == abt)
            {
                continue;
            }
            if (list[i+1] == "Wyszedl")
            {
                string key = list[i] + " opuscil Spolke " + abs.AAB;
                // Set after posting, so each departure is reported once.
                if (!PlayerPrefs.HasKey(key))
                {
                    Poczta.instancja.DodajWiadomosc("/1/ opuścił spółkę.", true, false, list[i], string.Empty, string.Empty, string.Empty);
                    PlayerPrefs.SetString(key, "tak");
                    PlayerPrefsManager.Save();
                }
            }
        }
    }
}
