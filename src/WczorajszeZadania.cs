using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class WczorajszeZadania : MonoBehaviour {

	public static WczorajszeZadania A;
	public GameObject B, AB;
	
	void Start () {
		A = this;	
	}

	private List<GameObject> wiersze;
	public GameObject AAB;

	private float Wysokosc()
	{
if (wiersze.Count > 0) {
			return wiersze.Last ().GetComponent<RectTransform> ().localPosition.y + 100f;
		} else {
			return 100f;
		}
}

	public void OtworzWczorajszeZadania()
	{
// The panel is moved 1000 up while rows are built and moved back in PoUlamkuSekundy, so opening
// again before that finishes shifts it twice.
B.transform.localPosition += new Vector3(0f, 1000f, 0f);
		B.SetActive(true);
		StartCoroutine(WyswietlWyniki());	}

	public void ZamknijWczorajszeZadania()
	{
B.SetActive(false);
	}

	[System.Diagnostics.DebuggerHiddenAttribute]
	IEnumerator WyswietlWyniki(){string skrypt="PobierzWynikiMinigra.php?spolka=";

#if BB_OBFUSCATOR_DECOYS
		string adres = Gra.abs.BBBAB + skrypt + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
		WWW zapytanie = new WWW (adres);
		yield return zapytanie;
		string odpowiedz = zapytanie.text;
		string[] czesci = odpowiedz.Split (new string[]{ "<br/>" },StringSplitOptions.None);
        List<Wynik> wyniki = new List<Wynik>();
        // Server reply is a flat "<br/>"-separated list read as triples: name, points, date. A
        // field shorter than 3 characters is skipped, and "." ends the list.
        for(int i = 0; i < czesci.Length; i += 3)
        {
            if(czesci[i].Length < 3) continue;
			if(czesci[i] == ".") break;
			DateTime data = Gra.abs.ZamienStringNaDate(czesci[i+2]);
			// Only entries between one and two days old count, e.g. 30 hours old gives 1.25 and is
			// kept.
			double dni = (DateTime.UtcNow - data).TotalDays;
			if(dni>=1 && dni < 2) wyniki.Add(new Wynik(czesci[i], Convert.ToInt32(czesci[i+1]), data));
		}
#else
		string adres = ApiUrls.GetMiniGameResults(Singleton<Player>.Instance.company, true);
		WWW zapytanie = new WWW (adres);
		yield return zapytanie;
		MiniGameResults odpowiedz = JsonConvert.DeserializeObject<MiniGameResults>(zapytanie.text);
        List<Wynik> wyniki = new List<Wynik>();
        // The server's reply lists the scores of one day (yesterday's), each with its day.
        foreach(MiniGameResult czesc in odpowiedz.scores)
        {
			DateTime data = DateTime.ParseExact(czesc.date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
			// Only entries of the day before today count: from the start of that day, one to two days
			// have passed.
			double dni = (Player.DateTimeUtcNow() - data).TotalDays;
			if(dni>=1 && dni < 2) wyniki.Add(new Wynik(czesc.nick, (int)czesc.score, data));
		}
#endif

		// Merges duplicate names into the first occurrence, summing points; j is stepped back
		// after RemoveAt so the shifted entry is not skipped.
		for(int i=0; i<wyniki.Count-1; ++i)
		{
			for(int j=i+1; j<wyniki.Count; ++j)
			{
				if(wyniki[i].nazwaGracza == wyniki[j].nazwaGracza)
				{
					wyniki[i].liczbaZarobionychPunktow += wyniki[j].liczbaZarobionychPunktow;
					wyniki.RemoveAt(j);
					j--;	
				}	
			}	
		}

        if (wiersze == null) wiersze = new List<GameObject>();
        if (wiersze.Count > 0)
        {
            foreach (GameObject obj in wiersze)
                Destroy(obj);
            wiersze.Clear();
        }

		// The template row is shown only while it is cloned, so the copies start active.
		AB.SetActive(true);
        AAB.GetComponent<VerticalLayoutGroup>().enabled = true;

		for(int i=0; i<wyniki.Count; ++i)
        {
            GameObject wiersz = Instantiate(AB);
            wiersz.transform.SetParent(AAB.transform, false);
            wiersz.transform.GetChild(0).gameObject.GetComponent<Text>().text = (i + 1).ToString();
            wiersz.transform.GetChild(1).gameObject.GetComponent<Text>().text = wyniki[i].nazwaGracza;
            wiersz.transform.GetChild(2).gameObject.GetComponent<Text>().text = wyniki[i].liczbaZarobionychPunktow.ToString();
            wiersze.Add(wiersz);
        }

        AB.SetActive(false);
        Invoke("PoUlamkuSekundy", 0.1f); // Call once after delay;

    }

	private void PoUlamkuSekundy()
	{
// Rows are taken out of the layout so the height can be read from the last row's position, then
// put back.
foreach (GameObject wiersz in wiersze) {
			wiersz.transform.SetParent (AAB.transform.parent);
		}
		AAB.GetComponent<RectTransform> ().offsetMin = new Vector2 (0f, Wysokosc());
		foreach (GameObject wiersz in wiersze) {
			wiersz.transform.SetParent (AAB.transform);
		}
		B.transform.localPosition -= new Vector3 (0f, 1000f, 0f);
	}

}
