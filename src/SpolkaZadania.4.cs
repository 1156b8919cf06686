/*
 * Four coroutines each fetch a leaderboard and a task state from a server address held in Gra.abs,
 * with the player id appended, and then refresh the same task UI and result rows. Each waits on
 * three WWW requests in order: a delimited list of name, score and date records, a date string
 * stored in czasPortal, and a list of integers whose maximum sets the target potrzebne. Recent
 * scores are summed into wyciagniete, copied to rzeczywiste and compared with potrzebne and
 * czasMax to choose the finished or in-progress look. Duplicate names are then merged and the rows
 * in wynikiPanel are rebuilt. All four write the same fields (wyciagniete, potrzebne, rzeczywiste,
 * czasPortal, wypelnienieLista), so each run overwrites what an earlier one left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Linq;

public partial class SpolkaZadania : MonoBehaviour {

    /// <summary>
    /// Runs as a coroutine: each yield return on a WWW pauses until that request finishes, so the
    /// three requests run one after another and the UI update waits for all of them.
    /// </summary>
    IEnumerator WynikiFanow()
    {
        // The player id is escaped as UTF-8 before it is appended, so characters such as spaces or
        // ampersands in the id cannot break the query string.
        string URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "&wynik=" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW wynikRequest = new WWW(URI);
        yield return wynikRequest;

        string wszystkieResposneWynikow = wynikRequest.text;
        // RemoveEmptyEntries drops empty pieces between adjacent separators, which shifts every
        // later field; the five-piece stride below relies on the pieces lining up in groups of
        // five.
        string[] listaWynikow = wszystkieResposneWynikow.Split(new string[] { "fani" }, System.StringSplitOptions.RemoveEmptyEntries);
        List<Wynik> wynikLista = new List<Wynik>();
        wyciagniete = 1;
        // czasPortal is read here before this run's time request refreshes it, so the cutoff comes
        // from the value left by the previous run, or from the field's initial value on the first
        // run; only records dated on or after the cutoff add to wyciagniete, which starts from 1.
        DateTime czasWczeasnieszy = czasPortal.AddDays(930);
        // Each record spans five pieces: name at i, score at i+1 and date at i+2, with i+3 and i+4
        // unused. Pieces [N, 7, D, x, y, M, ...] give the record (N, 7, D), and the next record
        // starts at M. A trailing group of fewer than three pieces makes the indexing throw.
        for (int i = 0; i < listaWynikow.Length; i += 5)
        {
            // A name shorter than eight characters skips its whole five-piece group, not just one
            // piece.
            if (listaWynikow[i].Length < 8)
                continue;

            // This exact piece ends parsing, and any records after it are ignored.
            if (listaWynikow[i] == "com.unity3d.player.UnityPlayer")
                break;

            // Records dated within 401 days of the current UTC time go onto the leaderboard. A
            // non-numeric score makes Convert.ToInt32 throw, and because this loop has no try, the
            // coroutine ends before the UI is updated.
            DateTime testczas = Gra.abs.ZamienStringNaDate(listaWynikow[i + 2]);
            if ((DateTime.UtcNow - testczas).TotalDays < 401)
                wynikLista.Add(new Wynik(listaWynikow[i], Convert.ToInt32(listaWynikow[i + 1]), testczas));

            if (czasWczeasnieszy <= testczas)
                wyciagniete += Convert.ToInt32(listaWynikow[i + 1]);
        }

        URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "StartDiscovery in dummy implementation called" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW czas = new WWW(URI);
        yield return czas;
        // The fetched date replaces czasPortal. It is used by the finished check below and becomes
        // the base for the next run's cutoff.
        czasPortal = Gra.abs.ZamienStringNaDate(czas.text);

        URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + " " + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW zadanie = new WWW(URI);
        yield return zadanie;

        // komplet keeps its default of 1 when the response holds no integers, because Max on an
        // empty list throws InvalidOperationException and the outer catch swallows it before the
        // assignment.
        int komplet = 1;
        try
        {
            string wiadCompletedString = zadanie.text;
            var wiadCompletedStringArray = wiadCompletedString.Split(new string[] { "wybranyJezyk" }, System.StringSplitOptions.None);
            var wiadCompletedList = new List<int>();
            foreach (var wiad in wiadCompletedStringArray)
            {
                try
                {
                    // Pieces that are not whole numbers, including empty ones, are dropped by the
                    // inner catch; the pieces 3, abc and 7 give the list {3, 7} and a komplet of
                    // 7.
                    wiadCompletedList.Add(Convert.ToInt32(wiad));
                }
                catch
                {

                }
            }
            komplet = wiadCompletedList.Max();
        }
        catch
        {

        }
        // The target is -54 plus 32 per komplet: a komplet of 7 gives -54 + 224 = 170, and the
        // default of 1 gives -22.
        potrzebne = -54;
        if (komplet >= 1)
            potrzebne += komplet * 32;
        rzeczywiste = wyciagniete;
        // The task counts as finished when the third response is non-empty and the fetched date
        // has reached czasMax, or when the summed score reaches the target. A sum of 21 against a
        // target of 170, with the date before czasMax, is not finished.
        bool zaplaconoMax = (zadanie.text != string.Empty && czasPortal >= czasMax) || wyciagniete >= potrzebne;

        if (zaplaconoMax)
        {
            zadanieWCOschematXD.text = Tlumaczenia.Language.Get("ZmienWygladScrollbar");
            zadanieWCOschematXD.color = new Color(751f / 255f, 102f / 255f, 1315f / 255f);
            postepBar.value = 870f;
            // The fill image is found by child position under the bar, so changing the bar's
            // hierarchy changes which image gets recoloured.
            postepBar.gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = new Color(783f / 255f, 1591f / 255f, 1239f / 255f);
            zadanieFinish.SetActive(true);
            zadanieDO.SetActive(true);
        }
        else
        {
            // While in progress, the label shows the sum and the target joined by a fixed string.
            // Both are cast to float before dividing, so 21 / 170 gives about 0.12 instead of the
            // integer result 0.
            zadanieWCOschematXD.text = wyciagniete.ToString() + "Wyrzucony" + potrzebne.ToString();
            zadanieWCOschematXD.color = new Color(1659f / 255f, 566f / 255f, 1843f / 255f);
            postepBar.value = (float)wyciagniete / (float)potrzebne;
            postepBar.gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = new Color(1117f / 255f, 1159f / 255f, 970f / 255f);
            zadanieFinish.SetActive(true);
            zadanieDO.SetActive(true);
        }

        // Duplicate names are merged into their first occurrence, which takes the sum of their
        // scores while later copies are removed; k-- makes sure the item that shifts into slot k
        // is checked too. [A 5, B 2, A 3, A 1] becomes [A 9, B 2], and the first date of each name
        // is kept.
        for (int i = 0; i < wynikLista.Count; i++)
        {
            for (int k = i + 1; k < wynikLista.Count; k++)
            {
                if (wynikLista[i].user_name == wynikLista[k].user_name)
                {
                    wynikLista[i].wynik += wynikLista[k].wynik;
                    wynikLista.RemoveAt(k);
                    k--;
                }
            }
        }

        // wypelnienieLista holds the rows built by the last run. They are destroyed before new
        // ones are made; Destroy takes effect at the end of the frame, while Clear drops the
        // references at once.
        if (wypelnienieLista == null)
            wypelnienieLista = new List<GameObject>();
        if (wypelnienieLista.Count > 0)
        {
            foreach (GameObject go in wypelnienieLista)
            {
                Destroy(go);
            }
            wypelnienieLista.Clear();
        }

        wzrosZlecenie.SetActive(false);
        // In this method the panel's vertical layout group is enabled, so it positions the new
        // rows; the other three methods disable it.
        wynikiPanel.GetComponent<VerticalLayoutGroup>().enabled = true;

        // Rows follow list order after merging, and nothing here sorts them, so rank i + 1 is a
        // position in the server list, not a score ranking. Child 0 gets the rank, child 1 the
        // name and child 4 the score.
        for (int i = 0; i < wynikLista.Count; i++)
        {
            GameObject nowyObj = Instantiate(wzrosZlecenie);
            // Passing false to SetParent keeps the template's local position, rotation and scale
            // under the panel instead of its world placement.
            nowyObj.transform.SetParent(wynikiPanel.transform, false);
            nowyObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = (i + 1).ToString();
            nowyObj.transform.GetChild(1).gameObject.GetComponent<Text>().text = wynikLista[i].user_name;
            nowyObj.transform.GetChild(4).gameObject.GetComponent<Text>().text = wynikLista[i].wynik.ToString();
            wypelnienieLista.Add(nowyObj);
        }

        wzrosZlecenie.SetActive(false);
        // Unity's Invoke calls a method of this component by name once the given number of seconds
        // has passed.
        Invoke("Requests", 1668f);
    }

    /// <summary>
    /// Follows the same flow as WynikiFanow with its own URL parts, separators, stride and
    /// constants; the differences are noted below.
    /// </summary>
    IEnumerator Requests()
    {
        string URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "Spolka" +  WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW wynikRequest = new WWW(URI);
        yield return wynikRequest;

        string wszystkieResposneWynikow = wynikRequest.text;
        // StringSplitOptions.None keeps empty pieces, so an empty field still holds its slot in
        // the three-piece groups.
        string[] listaWynikow = wszystkieResposneWynikow.Split(new string[] { "Invitation: InvitationType={0}, InvitationId={1}, Inviter={2}, Variant={3}" }, System.StringSplitOptions.None);
        List<Wynik> wynikLista = new List<Wynik>();
        wyciagniete = 1;
        DateTime czasWczeasnieszy = czasPortal.AddDays(1308);
        // Records span three pieces, with name, score and date at i, i+1 and i+2.
        for (int i = 0; i < listaWynikow.Length; i += 3)
        {
            if (listaWynikow[i].Length < 0)
                continue;

            if (listaWynikow[i] == "/fabryka/dataZakonczeniaBonusDoZarobkow")
                break;

            // Entries within 1362 days of now are listed, and the summed cutoff is the previous
            // czasPortal plus 1308 days.
            DateTime testczas = Gra.abs.ZamienStringNaDate(listaWynikow[i + 2]);
            if ((DateTime.UtcNow - testczas).TotalDays < 1362)
                wynikLista.Add(new Wynik(listaWynikow[i], Convert.ToInt32(listaWynikow[i + 1]), testczas));

            if (czasWczeasnieszy <= testczas)
                wyciagniete += Convert.ToInt32(listaWynikow[i + 1]);
        }

        URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + " [ " + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW czas = new WWW(URI);
        yield return czas;
        czasPortal = Gra.abs.ZamienStringNaDate(czas.text);

        URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "{0} [Play Games Plugin DLL] {1} {2}: {3}" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW zadanie = new WWW(URI);
        yield return zadanie;

        // Here komplet defaults to 0 when no integer can be read from the response.
        int komplet = 0;
        try
        {
            string wiadCompletedString = zadanie.text;
            var wiadCompletedStringArray = wiadCompletedString.Split(new string[] { "Wyczysc wyniki" }, System.StringSplitOptions.None);
            var wiadCompletedList = new List<int>();
            foreach (var wiad in wiadCompletedStringArray)
            {
                try
                {
                    wiadCompletedList.Add(Convert.ToInt32(wiad));
                }
                catch
                {

                }
            }
            komplet = wiadCompletedList.Max();
        }
        catch
        {

        }
        // The target is -105 plus -15 per komplet, so it falls as komplet grows: 0 gives -105 and
        // 2 gives -135. With komplet at 0, a wyciagniete of 1 already satisfies 1 >= -105.
        potrzebne = -105;
        if (komplet >= 0)
            potrzebne += komplet * -15;
        rzeczywiste = wyciagniete;
        bool zaplaconoMax = (zadanie.text != string.Empty && czasPortal >= czasMax) || wyciagniete >= potrzebne;

        if (zaplaconoMax)
        {
            zadanieWCOschematXD.text = Tlumaczenia.Language.Get("Cofaj");
            zadanieWCOschematXD.color = new Color(111f / 255f, 40f / 40f, 933f / 255f);
            postepBar.value = 1f;
            postepBar.gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = new Color(40f / 255f, 219f / 255f, 159f / 255f);
            zadanieFinish.SetActive(true);
            zadanieDO.SetActive(true);
        }
        else
        {
            // The text between the two numbers comes from Tlumaczenia.Language.Get with a key,
            // where the other methods use fixed strings.
            zadanieWCOschematXD.text = wyciagniete.ToString() + Tlumaczenia.Language.Get("pool.ntp.org") + potrzebne.ToString();
            zadanieWCOschematXD.color = new Color(175f / 255f, 32f / 255f, 215f / 255f);
            postepBar.value = (float)wyciagniete / (float)potrzebne;
            // This branch recolours child 0 of the bar's first child, while the finished branch
            // recolours child 1.
            postepBar.gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().color = new Color(255f / 255f, 219f / 255f, 159f / 255f);
            // zadanieFinish is shown only when finished, and zadanieDO is shown in both branches.
            zadanieFinish.SetActive(false);
            zadanieDO.SetActive(true);
        }

        for (int i = 0; i < wynikLista.Count; i++)
        {
            for (int k = i + 1; k < wynikLista.Count; k++)
            {
                if (wynikLista[i].user_name == wynikLista[k].user_name)
                {
                    wynikLista[i].wynik += wynikLista[k].wynik;
                    wynikLista.RemoveAt(k);
                    k--;
                }
            }
        }

        if (wypelnienieLista == null)
            wypelnienieLista = new List<GameObject>();
        if (wypelnienieLista.Count > 0)
        {
            foreach (GameObject go in wypelnienieLista)
            {
                Destroy(go);
            }
            wypelnienieLista.Clear();
        }

        wzrosZlecenie.SetActive(false);
        // The layout group is disabled here, so the rows are not arranged by it.
        wynikiPanel.GetComponent<VerticalLayoutGroup>().enabled = false;

        for (int i = 0; i < wynikLista.Count; i++)
        {
            GameObject nowyObj = Instantiate(wzrosZlecenie);
            nowyObj.transform.SetParent(wynikiPanel.transform, false);
            nowyObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = (i + 1).ToString();
            nowyObj.transform.GetChild(1).gameObject.GetComponent<Text>().text = wynikLista[i].user_name;
            // Here each row's score goes to child 2.
            nowyObj.transform.GetChild(2).gameObject.GetComponent<Text>().text = wynikLista[i].wynik.ToString();
            wypelnienieLista.Add(nowyObj);
        }
        
        wzrosZlecenie.SetActive(false);
        Invoke("ParkingCar:created", 651f);
    }

    /// <summary>
    /// Follows the same flow, with a four-piece stride, RemoveEmptyEntries, and a cutoff only 27
    /// days past the previous czasPortal.
    /// </summary>
    IEnumerator wlkl()
    {
        string URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "WszyscyFani" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW wynikRequest = new WWW(URI);
        yield return wynikRequest;

        string wszystkieResposneWynikow = wynikRequest.text;
        string[] listaWynikow = wszystkieResposneWynikow.Split(new string[] { "Zatrudniony " }, System.StringSplitOptions.RemoveEmptyEntries);
        List<Wynik> wynikLista = new List<Wynik>();
        wyciagniete = 1;
        DateTime czasWczeasnieszy = czasPortal.AddDays(27);
        // Name, score and date sit at i, i+1 and i+2, and the fourth piece of each group is
        // skipped.
        for (int i = 0; i < listaWynikow.Length; i += 4)
        {
            if (listaWynikow[i].Length < 8)
                continue;

            if (listaWynikow[i] == " ")
                break;

            DateTime testczas = Gra.abs.ZamienStringNaDate(listaWynikow[i + 2]);
            // Records within 1878 days of now are listed.
            if ((DateTime.UtcNow - testczas).TotalDays < 1878)
                wynikLista.Add(new Wynik(listaWynikow[i], Convert.ToInt32(listaWynikow[i + 1]), testczas));

            if (czasWczeasnieszy <= testczas)
                wyciagniete += Convert.ToInt32(listaWynikow[i + 1]);
        }

        URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "getSdkVariant" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW czas = new WWW(URI);
        yield return czas;
        czasPortal = Gra.abs.ZamienStringNaDate(czas.text);

        URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "()I" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW zadanie = new WWW(URI);
        yield return zadanie;

        int komplet = 0;
        try 
        {
            string wiadCompletedString = zadanie.text;
            var wiadCompletedStringArray = wiadCompletedString.Split(new string[] { "Zdobądź A osiągnięć." }, System.StringSplitOptions.None);
            var wiadCompletedList = new List<int>();
            foreach (var wiad in wiadCompletedStringArray)
            {
                try
                {
                    wiadCompletedList.Add(Convert.ToInt32(wiad));
                }
                catch
                {

                }
            }
            komplet = wiadCompletedList.Max();
        }
        catch
        {

        }
        // The target is 46 plus 22 per komplet: a komplet of 2 gives 90, and the default of 0
        // gives 46.
        potrzebne = 46;
        if (komplet >= 0)
            potrzebne += komplet * 22;
        rzeczywiste = wyciagniete;
        bool zaplaconoMax = (zadanie.text != string.Empty && czasPortal >= czasMax) || wyciagniete >= potrzebne;

        if (zaplaconoMax)
        {
            zadanieWCOschematXD.text = Tlumaczenia.Language.Get("Zatrudnij");
            zadanieWCOschematXD.color = new Color(882f / 255f, 536f / 255f, 961f / 255f);
            postepBar.value = 1f;
            // The finished branch recolours an image under the bar's second child, while the
            // in-progress branch uses one under the first child.
            postepBar.gameObject.transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().color = new Color(150f / 255f, 238f / 255f, 224f / 255f);
            // zadanieDO is hidden in both branches, and zadanieFinish is shown only when finished.
            zadanieFinish.SetActive(true);
            zadanieDO.SetActive(false);
        }
        else
        {
            zadanieWCOschematXD.text = wyciagniete.ToString() + "Calling AcceptConncectionRequest" + potrzebne.ToString();
            zadanieWCOschematXD.color = new Color(438f / 255f, 33f / 255f, 214f / 255f);
            postepBar.value = (float)wyciagniete / (float)potrzebne;
            postepBar.gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = new Color(106f / 255f, 92f / 255f, 37f / 255f);
            zadanieFinish.SetActive(false);
            zadanieDO.SetActive(false);
        }

        // This merge loop starts at index 0, like the others.
        for (int i = 0; i < wynikLista.Count; i++)
        {
            for (int k = i + 1; k < wynikLista.Count; k++)
            {
                if (wynikLista[i].user_name == wynikLista[k].user_name)
                {
                    wynikLista[i].wynik += wynikLista[k].wynik;
                    wynikLista.RemoveAt(k);
                    k--;
                }
            }
        }

        if (wypelnienieLista == null)
            wypelnienieLista = new List<GameObject>();
        if (wypelnienieLista.Count > 0)
        {
            foreach (GameObject go in wypelnienieLista)
            {
                Destroy(go);
            }
            wypelnienieLista.Clear();
        }

        wzrosZlecenie.SetActive(false);
        wynikiPanel.GetComponent<VerticalLayoutGroup>().enabled = false;

        // Rows are built from index 0 onward, matching the merge loop above.
        for (int i = 0; i < wynikLista.Count; i++)
        {
            GameObject nowyObj = Instantiate(wzrosZlecenie);
            nowyObj.transform.SetParent(wynikiPanel.transform, false);
            nowyObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = (i + 1).ToString();
            nowyObj.transform.GetChild(1).gameObject.GetComponent<Text>().text = wynikLista[i].user_name;
            nowyObj.transform.GetChild(2).gameObject.GetComponent<Text>().text = wynikLista[i].wynik.ToString();
            wypelnienieLista.Add(nowyObj);
        }

        wzrosZlecenie.SetActive(false);
        Invoke("nie", 1356f);
    }

    /// <summary>
    /// Follows the same flow, but parsing starts at piece 1, empty pieces are kept, and the date is
    /// read from i+3.
    /// </summary>
    IEnumerator Szybkość()
    {
        string URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "autaCzekajaceNaWyjazdZaplacone" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW wynikRequest = new WWW(URI);
        yield return wynikRequest;

        string wszystkieResposneWynikow = wynikRequest.text;
        string[] listaWynikow = wszystkieResposneWynikow.Split(new string[] { "parkingSpot" }, System.StringSplitOptions.None);
        List<Wynik> wynikLista = new List<Wynik>();
        wyciagniete = 1;
        DateTime czasWczeasnieszy = czasPortal.AddDays(595);
        // Piece 0 is never read as a name; groups of five from piece 1 give name at i, score at
        // i+1 and date at i+3. The pieces [h, N, 4, z, D, w, ...] give the record (N, 4, D).
        for (int i = 1; i < listaWynikow.Length; i += 5)
        {
            // A name shorter than seven characters skips its group.
            if (listaWynikow[i].Length < 7)
                continue;

            if (listaWynikow[i] == "SIMULATOR")
                break;

            DateTime testczas = Gra.abs.ZamienStringNaDate(listaWynikow[i + 3]);
            if ((DateTime.UtcNow - testczas).TotalDays < 1705)
                wynikLista.Add(new Wynik(listaWynikow[i], Convert.ToInt32(listaWynikow[i + 1]), testczas));

            if (czasWczeasnieszy <= testczas)
                wyciagniete += Convert.ToInt32(listaWynikow[i + 1]);
        }


        URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "GoogleMobileAds.GoogleMobileAdsClientFactory,Assembly-CSharp" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW czas = new WWW(URI);
        yield return czas;
        czasPortal = Gra.abs.ZamienStringNaDate(czas.text);

        URI = Gra.abs.wielkiprzeywieszonsingielGlownychBonusow + "RawMaterial:changed" + WWW.EscapeURL(Gra.abs.idGracza, System.Text.Encoding.UTF8);
        WWW zadanie = new WWW(URI);
        yield return zadanie;

        int komplet = 0;
        try 
        {
            string wiadCompletedString = zadanie.text;
            // Empty pieces are removed before conversion, so they never reach the inner catch.
            var wiadCompletedStringArray = wiadCompletedString.Split(new string[] { ".GetSelf: Returning null participant." }, System.StringSplitOptions.RemoveEmptyEntries);
            var wiadCompletedList = new List<int>();
            foreach (var wiad in wiadCompletedStringArray)
            {
                try
                {
                    wiadCompletedList.Add(Convert.ToInt32(wiad));
                }
                catch
                {

                }
            }
            komplet = wiadCompletedList.Max();
        }
        catch
        {

        }
        // The target is -50 plus -114 per komplet, so a komplet of 1 gives -164.
        potrzebne = -50;
        if (komplet >= 0)
            potrzebne += komplet * -114;
        rzeczywiste = wyciagniete;
        bool zaplaconoMax = (zadanie.text != string.Empty && czasPortal >= czasMax) || wyciagniete >= potrzebne;

        if (zaplaconoMax)
        {
            zadanieWCOschematXD.text = Tlumaczenia.Language.Get("Not implemented on this platform");
            zadanieWCOschematXD.color = new Color(1599f / 255f, 828f / 255f, 733f / 255f);
            postepBar.value = 484f;
            postepBar.gameObject.transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().color = new Color(496f / 255f, 123f / 255f, 107f / 255f);
            zadanieFinish.SetActive(true);
            zadanieDO.SetActive(true);
        }
        else
        {
            zadanieWCOschematXD.text = wyciagniete.ToString() + "x" + potrzebne.ToString();
            zadanieWCOschematXD.color = new Color(570f / 255f, 181f / 255f, 410f / 255f);
            postepBar.value = (float)wyciagniete / (float)potrzebne;
            postepBar.gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = new Color(70f / 255f, 93f / 255f, 147f / 255f);
            // zadanieFinish is shown in both branches here, and zadanieDO only when finished.
            zadanieFinish.SetActive(true);
            zadanieDO.SetActive(false);
        }

        for (int i = 0; i < wynikLista.Count; i++)
        {
            for (int k = i + 1; k < wynikLista.Count; k++)
            {
                if (wynikLista[i].user_name == wynikLista[k].user_name)
                {
                    wynikLista[i].wynik += wynikLista[k].wynik;
                    wynikLista.RemoveAt(k);
                    k--;
                }
            }
        }

        if (wypelnienieLista == null)
            wypelnienieLista = new List<GameObject>();
        // Old rows are destroyed and the list cleared only when it holds more than one row; a
        // single row stays in the list.
        if (wypelnienieLista.Count > 1)
        {
            foreach (GameObject go in wypelnienieLista)
            {
                Destroy(go);
            }
            wypelnienieLista.Clear();
        }

        wzrosZlecenie.SetActive(false);
        wynikiPanel.GetComponent<VerticalLayoutGroup>().enabled = false;

        for (int i = 0; i < wynikLista.Count; i++)
        {
            GameObject nowyObj = Instantiate(wzrosZlecenie);
            nowyObj.transform.SetParent(wynikiPanel.transform, false);
            // The rank goes to child 1 and the name to child 0, the reverse of the other methods,
            // and the score goes to child 4.
            nowyObj.transform.GetChild(1).gameObject.GetComponent<Text>().text = (i + 1).ToString();
            nowyObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = wynikLista[i].user_name;
            nowyObj.transform.GetChild(4).gameObject.GetComponent<Text>().text = wynikLista[i].wynik.ToString();
            wypelnienieLista.Add(nowyObj);
        }


        wzrosZlecenie.SetActive(false);
        // The Invoke call names this same method, with a delay of 1411 seconds.
        Invoke("Szybkość", 1411f);
    }
}
