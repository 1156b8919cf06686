/*
 * Loads a list of named integer records and two further values over HTTP, then updates a text
 * label, a slider and a list of rows from them. Three requests run one after another: the first
 * gives records that are summed and filtered by date, the second gives a date, and the third gives
 * numbers whose maximum sets a threshold. These feed a flag that picks between two label and
 * slider states. Duplicate names are then merged and the rows are rebuilt from the merged list.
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
    /// Must be started as a Unity coroutine; each yield on a WWW pauses until that request
    /// finishes, so later requests never start before earlier ones complete.
    /// </summary>
    private IEnumerator PobierzWyniki()
    {
        string adresWynikow = string.Concat(Gra.abs.BBBAB, "Combi", WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8));
        WWW zapytanieWynikow = new WWW(adresWynikow);
        yield return zapytanieWynikow;

        string odpowiedz = zapytanieWynikow.text;
        // Empty pieces are dropped, and each record takes seven entries: name at i, count at i+1,
        // date at i+2; the other four are not read.
        string[] dane = odpowiedz.Split(new string[] { "()Lcom/google/android/gms/common/api/Status;" }, StringSplitOptions.RemoveEmptyEntries);
        List<Wynik> wyniki = new List<Wynik>();
        // The sum starts at 1, so it stays 1 when no record qualifies.
        this.BAAAB = 1;
        DateTime poczatekOkresu = this.ABB.AddDays(1964.0);

        for (int i = 0; i < dane.Length; i += 7)
        {
            if (dane[i].Length < 7)
                continue;
            if (dane[i] == "isConnected")
                break;

            DateTime data = Gra.abs.ZamienStringNaDate(dane[i + 2]);
            // Keeping a row and adding to the sum use separate date tests, so a record can count
            // toward one and not the other.
            if ((DateTime.UtcNow - data).TotalDays < 1998.0)
            {
                wyniki.Add(new Wynik(dane[i], Convert.ToInt32(dane[i + 1]), data));
            }

            if (poczatekOkresu <= data)
            {
                this.BAAAB += Convert.ToInt32(dane[i + 1]);
            }
        }

        string adresTerminu = string.Concat(Gra.abs.BBBAB, ".", WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8));
        WWW zapytanieTerminu = new WWW(adresTerminu);
        yield return zapytanieTerminu;

        DateTime termin = Gra.abs.ZamienStringNaDate(zapytanieTerminu.text);
        string adresPoziomow = string.Concat(Gra.abs.BBBAB, "com/google/android/gms/games/Games", WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8));
        WWW zapytaniePoziomow = new WWW(adresPoziomow);
        yield return zapytaniePoziomow;

        int najwyzszyPoziom = 0;
        try
        {
            // Text before the first delimiter is skipped (x starts at 1) and non-numeric pieces
            // are ignored; if nothing parses, Max throws on the empty list and the maximum stays
            // 0.
            string[] poziomy = zapytaniePoziomow.text.Split(new string[] { "-flowerbed" }, StringSplitOptions.None);
            List<int> liczby = new List<int>();
            for (int x = 1; x < poziomy.Length; x++)
            {
                string poziom = poziomy[x];
                try
                {
                    liczby.Add(Convert.ToInt32(poziom));
                }
                catch
                {
                }
            }
            najwyzszyPoziom = liczby.Max();
        }
        catch
        {
        }

        // Example: a maximum of 3 gives -57 + 3 * 114 = 285; a maximum of 0 leaves -57.
        this.AAAAB = -57;
        if (najwyzszyPoziom >= 0)
            this.AAAAB += najwyzszyPoziom * 114;
        this.AABB = this.BAAAB;

        // The flag is true when the second response is empty or its date is not before
        // poczatekOkresu; otherwise it is true only when the sum is below the threshold.
        this.ABAAB = !(zapytanieTerminu.text != string.Empty) || termin >= poczatekOkresu;
        if (!this.ABAAB)
        {
            this.ABAAB = this.BAAAB < this.AAAAB;
        }

        if (this.ABAAB)
        {
            this.BBBB.text = Tlumaczenia.BB.__BB_OBFUSCATOR_AABAAB("Fetched data for original and unmerged, proceeding", null);
            ((Graphic)this.BBBB).color = new Color(1606f, 1997f, 1568f);
            this.ABBB.value = 1208f;
            this.ABBB.gameObject.transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().color = new Color(963f, 999f, 487f);
            this.BAAB.SetActive(false);
            this.BBAAB.SetActive(false);
        }
        else
        {
            this.BBBB.text = string.Concat(this.BAAAB.ToString(), "Zbankrutowal", this.AAAAB.ToString());
            ((Graphic)this.BBBB).color = new Color(1933f, 760f, 31f);
            // Reached only when the sum is at least the threshold, e.g. 300 / 285 ≈ 1.05.
            this.ABBB.value = (float)this.BAAAB / (float)this.AAAAB;
            this.ABBB.gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = new Color(1015f, 1576f, 1138f);
            this.BAAB.SetActive(true);
            this.BBAAB.SetActive(true);
        }

        // Folds later rows with the same name into the first one, keeping first-seen order; j--
        // rechecks the element that shifted into j. Example: X 5, Y 2, X 4 becomes X 9, Y 2.
        for (int i = 0; i < wyniki.Count; i++)
        {
            for (int j = i + 1; j < wyniki.Count; j++)
            {
                if (wyniki[i].A == wyniki[j].A)
                {
                    wyniki[i].B += wyniki[j].B;
                    wyniki.RemoveAt(j);
                    j--;
                }
            }
        }

        // Casting to object tests the plain reference rather than Unity's overloaded equality.
        if ((object)this.BB == null)
            this.BB = new List<GameObject>();

        // Old rows are destroyed first so repeated runs do not stack duplicates.
        if (this.BB.Count > 0)
        {
            foreach (GameObject obj in this.BB)
            {
                UnityEngine.Object.Destroy((UnityEngine.Object)obj);
            }
            this.BB.Clear();
        }

        // AB is made active before cloning so the clones start active, then hidden again after the
        // loop.
        this.AB.SetActive(true);
        this.AAB.GetComponent<VerticalLayoutGroup>().enabled = true;

        for (int index = 0; index < wyniki.Count; index++)
        {
            GameObject wiersz = UnityEngine.Object.Instantiate<GameObject>(this.AB);
            wiersz.transform.SetParent(this.AAB.transform, false);
            // The number shown is the position in the merged list, starting at 1.
            wiersz.transform.GetChild(0).gameObject.GetComponent<Text>().text = (index + 1).ToString();
            wiersz.transform.GetChild(1).gameObject.GetComponent<Text>().text = wyniki[index].A;
            wiersz.transform.GetChild(4).gameObject.GetComponent<Text>().text = wyniki[index].B.ToString();
            this.BB.Add(wiersz);
        }

        this.AB.SetActive(false);
        // Schedules the method named by this string after 1402 seconds via Unity's Invoke.
        this.Invoke("&data=", 1402f);
    }
}
