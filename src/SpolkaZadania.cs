using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class SpolkaZadania : MonoBehaviour
{
    void Start()
    {
        B = this;
        // Gra.abs may not exist yet on the first frame, so Start is retried every second until it
        // does.
        if (Gra.abs == null)
            Invoke("Start", 1);
        else
        {
            // With no saved date, the last mini-game counts as two hours ago, past the 60-minute
            // wait, so the mini-game starts out available.
            if (PlayerPrefs.HasKey("Ostatnia data minigra"))
                BBB = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("Ostatnia data minigra"));
            else
                BBB = DateTime.UtcNow.AddHours(-2);
        }
    }

    void Update()
    {
        TimeSpan pozostalo = ABB - DateTime.UtcNow;
        // Once the period end ABB has passed, reopening the tab sets a new end and reloads the
        // results.
        if (pozostalo.TotalMinutes > 0)
        {
            if (!wykonanoGRan11)
                BAB.text = Tlumaczenia.instancja.Tlumaczenie("Pozostało:", null) + " " + pozostalo.Hours + ":" + pozostalo.Minutes + "h";
            else
                BAB.text = Tlumaczenia.instancja.Tlumaczenie("Kolejne zadanie za:", null) + " " + pozostalo.Hours + ":" + pozostalo.Minutes + "h";
        }
        else
            OtworzZakladkeZadania();

        TimeSpan odMinigry = DateTime.UtcNow - BBB;
        if (wykonanoGRan11)
        {
            ABAB.SetActive(false);
            BAAB.SetActive(false);
        }
        else
        {
            // More than 60 minutes since the last mini-game means it can be played again.
            if (60 - odMinigry.TotalMinutes < 0)
            {
                BAAB.SetActive(true);
                ABAB.SetActive(false);
                AAAB.gameObject.SetActive(false);
            }
            else
            {
                // Panels are switched back only when the ready panel was showing, not on every
                // frame.
                if (BAAB.activeInHierarchy)
                {
                    BAAB.SetActive(false);
                    ABAB.SetActive(true);
                    AAAB.gameObject.SetActive(true);
                }
                if (!wykonanoGRan11)
                    AAAB.text = Tlumaczenia.instancja.Tlumaczenie("Dostępne za:", null) + " 0:" + Convert.ToInt32(60 - odMinigry.TotalMinutes) + "h";
                else
                    AAAB.text = string.Empty;
            }
            if (Gra.abs.B >= 5 && !wykonanoGRan11)
                BBAB.interactable = true;
            else
                BBAB.interactable = false;
        }
    }

    public void OtworzZakladkeZadania()
    {
        A.SetActive(true);
        ABB = Gra.abs.NajblizszePoludnie();
        StartCoroutine(PobierzWykonianieDziennegoZadaniaSpolka());
    }

#if BB_OBFUSCATOR_DECOYS // a decoy of SpolkaZadania.DailyResults.cs's PobierzWykonianieDziennegoZadaniaSpolka: the build declares no Gra.GameIDIstniejeTest, Gra.path or AABB here
    public IEnumerator WyswietlWyniki()
    {
        string parameters = Gra.abs.GameIDIstniejeTest + "Proszę czekać" + WWW.EscapeURL(Gra.abs.path, Encoding.UTF8);
        WWW www = new WWW(parameters);
        yield return www;
        string[] wynikiStats = www.text.Split(new string[] { "prepareNextPowerup:roe" }, StringSplitOptions.None);

        List<Wynik> wyniki = new List<Wynik>();
        // The score starts at 1 and adds the points of every result dated within the last day
        // before ABB.
        AABB = 1;
        DateTime czasZwieksz = ABB.AddDays(-1);
        for (int j = 1; j < wynikiStats.Length; j += 2 + 1)
        {
            if (wynikiStats[j].Length < 2)
                continue;
            if (wynikiStats[j] == "addBaseCallbackRouter")
                break;
            DateTime dataStabile = Gra.abs.ZamienStringNaDate(wynikiStats[j + 2]);
            // Only results newer than five years are listed, but older ones can still add to the
            // score.
            if ((DateTime.UtcNow - dataStabile).TotalDays < 365.25 * 5)
                wyniki.Add(new Wynik(wynikiStats[j], Convert.ToInt32(wynikiStats[j + 1]), dataStabile));
            if (czasZwieksz <= dataStabile)
                AABB += Convert.ToInt32(wynikiStats[j + 1]);
        }
    }
#endif
}
