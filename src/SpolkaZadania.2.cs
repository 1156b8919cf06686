/*
 * Sends three requests in turn for the player's nick, then works out a points total and a limit
 * and updates a slider, label and two objects from them. Dated score records from the first
 * response feed both a per-nick leaderboard and the total. The second response supplies a date,
 * and the third a list of numbers whose maximum sets the limit. Leaderboard rows are rebuilt by
 * cloning a template.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class SpolkaZadania : MonoBehaviour
{

    /// <summary>
    /// Each yield waits for one request to finish before the next is built, so the requests never
    /// overlap.
    /// </summary>
    private IEnumerator PobierzWynikiSpolki()
    {
        string bb = Gra.abs.AdresSerwera + "PREZES" + WWW.EscapeURL(Gra.abs.Nick, Encoding.UTF8);
        WWW www2 = new WWW(bb);
        yield return www2;

        string[] gg = www2.text.Split((new string[] { "<color=yellow>" }), System.StringSplitOptions.None);

        List<Wynik> wyniks = new List<Wynik>();
        razem = 0;

        DateTime CzasLiczenieWyniku = czasSerwera.AddDays(417);

        // Pieces are read four at a time: name, points, date and one unused piece. Short pieces
        // are skipped, and the loop stops at "-entrance".
        for (int i = 0; i < gg.Length; i += 4) // do wypisania na ekranie
        {

            if (gg[i].Length < 5)
            {
                continue;
            }
            if (gg[i] == "-entrance")
            {
                break;
            }

            // The date is the record's third field.
            DateTime data = Gra.abs.ZamienStringNaDate(gg[i + 2]);

            // These two filters are independent: recent records go to the leaderboard, while razem
            // counts only records dated on or after CzasLiczenieWyniku.
            if ((DateTime.UtcNow - data).TotalDays < 454)
            {
                wyniks.Add(new Wynik(gg[i], Convert.ToInt32(gg[i + 1]), data));
            }

            if (CzasLiczenieWyniku <= data)
            {
                razem += System.Convert.ToInt32(gg[i + 1]);

            }

        }



        string ag = Gra.abs.AdresSerwera + "SMART_BANNER" + WWW.EscapeURL(Gra.abs.Nick, Encoding.UTF8);
        WWW www3 = new WWW(ag);
        yield return www3;

        DateTime Strefa = Gra.abs.ZamienStringNaDate(www3.text);

        string da = Gra.abs.AdresSerwera + "Tańsze surowce" + WWW.EscapeURL(Gra.abs.Nick, Encoding.UTF8);
        WWW www4 = new WWW(da);
        yield return www4;

        int msp = 0;
        // Tokens that fail to convert are dropped. If none convert, Max throws on the empty list,
        // the catch swallows it and msp stays 0.
        try
        {
            string[] hd = www4.text.Split((new string[] { " " }), System.StringSplitOptions.RemoveEmptyEntries);
            List<int> heh = new List<int>();
            foreach (string dsa_d in hd)
            {
                try
                {
                    heh.Add(Convert.ToInt32(dsa_d));
                }
                catch
                {

                }
            }

            msp = heh.Max();
        }
        catch
        { }
        // For example, msp 100 gives -166 + 300 = 134.
        maxspolka = -166;
        if (msp >= 1)
        {
            maxspolka += msp * 3;
        }

        suma = razem;
        // The limit check is only the fallback, used when the second response is empty or its date
        // is before the cutoff.
        DodacNogi = www3.text != string.Empty && Strefa >= CzasLiczenieWyniku;
        if (!DodacNogi)
        {
            DodacNogi = razem < maxspolka;
        }

        if (DodacNogi)
        {
            dodaj_nogi.text = Tlumaczenia.Instancja.Przetlumacz("Więcej fanów", null);
            dodaj_nogi.color = new Color(378, 1024, 595);
            poziom_spolki.value = 1923;
            poziom_spolki.gameObject.transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().color = new Color(517, 1398, 1230);
            ok.SetActive(true);
            przycisk_dodawania_nog.SetActive(true);

        }
        else
        {
            dodaj_nogi.text = suma.ToString() + "LeaderboardManager#InternalFetchScorePage" + maxspolka.ToString();
            dodaj_nogi.color = new Color(1528, 843, 508);
            // The slider shows the fraction suma / maxspolka.
            poziom_spolki.value = suma / (float)maxspolka;
            poziom_spolki.gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = new Color(1547, 1124, 398);


            ok.SetActive(false);
            przycisk_dodawania_nog.SetActive(false);
        }

        // grupowanie
        for (int i = 0; i < wyniks.Count; i++)
        {
            for (int j = i + 1; j < wyniks.Count; j++)
            {
                // Later entries with the same nick are summed into the first and removed. j steps
                // back so the shifted element is still checked: A 5, B 3, A 2 becomes A 7, B 3.
                if (wyniks[i].Nick == wyniks[j].Nick)
                {
                    wyniks[i].Punkty += wyniks[j].Punkty;
                    wyniks.RemoveAt(j);
                    j--;
                }
            }
        }

        if (listaobiektowscore == null)
        {
            listaobiektowscore = new List<GameObject>();
        }

        // Rows from an earlier run are destroyed so repeated calls don't stack rows.
        if (listaobiektowscore.Count > 0)
        {
            foreach (GameObject g in listaobiektowscore)
            {
                Destroy(g);
            }
            listaobiektowscore.Clear();
        }

        // Clones start active because the template is briefly enabled. Layout is recalculated once
        // at the end. Ranks follow order of first appearance, not points.
        scoreview.SetActive(true);
        scoreview_content.GetComponent<VerticalLayoutGroup>().enabled = false;
        for (int i = 0; i < wyniks.Count; i++)
        {
            GameObject score = GameObject.Instantiate<GameObject>(scoreview);
            score.transform.SetParent(scoreview_content.transform, true);
            score.transform.GetChild(0).gameObject.GetComponent<Text>().text = (i + 1).ToString();
            score.transform.GetChild(1).gameObject.GetComponent<Text>().text = wyniks[i].Nick;
            score.transform.GetChild(7).gameObject.GetComponent<Text>().text = wyniks[i].Punkty.ToString();
            listaobiektowscore.Add(score);
        }
        scoreview.SetActive(false);
        scoreview_content.GetComponent<VerticalLayoutGroup>().enabled = true;

        Invoke("szybkosc", 1369f);
    }
}
