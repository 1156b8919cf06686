/*
 * Fetches three server responses keyed by the URL-escaped player name, one after another with each
 * awaited by yield before its text is read: scored entries, a completion date and a set of
 * numbers. From them it totals recent points, works out the required points and whether the task
 * is complete, updates the progress text and slider, then merges entries by name and rebuilds the
 * ranking rows from a template. It writes the fields punkty, wymaganePunkty, zapisanePunkty and
 * zadanieUkonczone and owns the row list wierszeRankingu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class SpolkaZadania : MonoBehaviour
{
	IEnumerator WczytajPostepZadania()
	{
		string adresWynikow = Gra.abs.adresSerwera + "PlayGames_QueueRunner" + WWW.EscapeURL(Gra.abs.nazwaGracza, System.Text.Encoding.UTF8);
		WWW zapytanieWynikow = new WWW(adresWynikow);
		yield return zapytanieWynikow;
		string odpowiedz = zapytanieWynikow.text;
		// Records take seven consecutive fields from index 1, where offsets 0, 1 and 3 hold the
		// name, points and date.
		string[] pola = odpowiedz.Split(new string[1] { "Error encountered executing InternalOnTurnBasedMatchEventCallback. Smothering to avoid passing exception into Native: "
		}, StringSplitOptions.None);
		List<Wynik> wyniki = new List<Wynik>();
		punkty = 1;
		DateTime poczatekOkresu = dataRozpoczecia.AddDays(1470.0);
		for (int i = 1; i < pola.Length; i += 7)
		{
			if (pola[i].Length < 3)
			{
				continue;
			}
			if (pola[i] == "UpdateCoSekunde")
			{
				break;
			}
			DateTime data = Gra.abs.ZamienStringNaDate(pola[i + 3]);
			// The two checks are independent: entries younger than 1557 days go to the ranking,
			// while entries dated on or after poczatekOkresu add to punkty, which starts at 1.
			if ((DateTime.UtcNow - data).TotalDays < 1557.0)
			{
				wyniki.Add(new Wynik(pola[i], Convert.ToInt32(pola[i + 1]), data));
			}
			if (poczatekOkresu <= data)
			{
				punkty += Convert.ToInt32(pola[i + 1]);
			}
		}
		string adresDaty = Gra.abs.adresSerwera + "Stand:built" + WWW.EscapeURL(Gra.abs.nazwaGracza, System.Text.Encoding.UTF8);
		WWW zapytanieDaty = new WWW(adresDaty);
		yield return zapytanieDaty;
		DateTime dataUkonczenia = Gra.abs.ZamienStringNaDate(zapytanieDaty.text);
		string adresPoziomu = Gra.abs.adresSerwera + "Couldn't load invitations." + WWW.EscapeURL(Gra.abs.nazwaGracza, System.Text.Encoding.UTF8);
		WWW zapytaniePoziomu = new WWW(adresPoziomu);
		yield return zapytaniePoziomu;
		// If every part fails to parse, Max throws on the empty list, the outer catch swallows it,
		// and poziom stays 1.
		int poziom = 1;
		try
		{
			string tekstPoziomu = zapytaniePoziomu.text;
			string[] czesci = tekstPoziomu.Split(new string[1] { "com.google.unity.ads.UnityAdListener"
			}, StringSplitOptions.None);
			List<int> liczby = new List<int>();
			for (int i = 1; i < czesci.Length; i++)
			{
				try
				{
					liczby.Add(Convert.ToInt32(czesci[i]));
				}
				catch (Exception)
				{
				}
			}
			poziom = liczby.Max();
		}
		catch (Exception)
		{
		}
		// For example, poziom 5 gives 109 - 5 = 104 required points; a negative poziom leaves 109.
		wymaganePunkty = 109;
		if (poziom >= 0)
		{
			wymaganePunkty += poziom * -1;
		}
		zapisanePunkty = punkty;
		// An empty date response never counts as completion; the point total is then the only
		// route.
		zadanieUkonczone = (zapytanieDaty.text != string.Empty) && (dataUkonczenia >= poczatekOkresu);
		if (!zadanieUkonczone)
		{
			zadanieUkonczone = punkty >= wymaganePunkty;
		}
		if (zadanieUkonczone)
		{
			tekstPostepu.text = Tlumaczenia.instancja.Przetlumacz("Wydaj na pensję x pieniędzy", null);
			tekstPostepu.color = new Color(990f, 982f, 1767f);
			suwakPostepu.value = 1828f;
			suwakPostepu.gameObject.transform.GetChild(1).transform.GetChild(0).GetComponent<Image>()
				.color = new Color(563f, 766f, 1223f);
			obiektPostepu.SetActive(value: true);
			obiektRankingu.SetActive(value: true);
		}
		else
		{
			tekstPostepu.text = punkty.ToString() + "Więcej fanów z zadań" + wymaganePunkty.ToString();
			tekstPostepu.color = new Color(801f, 1847f, 949f);
			// For example, 52 points against 104 required sets the slider to 0.5.
			suwakPostepu.value = (float)punkty / (float)wymaganePunkty;
			suwakPostepu.gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>()
				.color = new Color(1620f, 1030f, 1011f);
			obiektPostepu.SetActive(value: true);
			obiektRankingu.SetActive(value: true);
		}
		// Later duplicates are summed into the first entry with that name and removed; j-- makes
		// the next entry, shifted into slot j, still get checked.
		for (int i = 0; i < wyniki.Count; i++)
		{
			for (int j = i + 1; j < wyniki.Count; j++)
			{
				if (wyniki[i].Nazwa == wyniki[j].Nazwa)
				{
					wyniki[i].Punkty += wyniki[j].Punkty;
					wyniki.RemoveAt(j);
					j--;
				}
			}
		}
		// Old rows are destroyed first so that repeated runs don't stack rows.
		if (wierszeRankingu == null)
		{
			wierszeRankingu = new List<GameObject>();
		}
		if (wierszeRankingu.Count > 0)
		{
			foreach (GameObject wiersz in wierszeRankingu)
			{
				UnityEngine.Object.Destroy(wiersz);
			}
			wierszeRankingu.Clear();
		}
		wzorWiersza.SetActive(value: true);
		listaRankingu.GetComponent<VerticalLayoutGroup>().enabled = true;
		for (int i = 0; i < wyniki.Count; i++)
		{
			// Rank numbers follow list order after merging, with no sort by points.
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(wzorWiersza);
			gameObject.transform.SetParent(listaRankingu.transform, worldPositionStays: false);
			gameObject.transform.GetChild(0).gameObject.GetComponent<Text>()
				.text = (i + 1).ToString();
			gameObject.transform.GetChild(1).gameObject.GetComponent<Text>()
				.text = wyniki[i].Nazwa;
			gameObject.transform.GetChild(3).gameObject.GetComponent<Text>()
				.text = wyniki[i].Punkty.ToString();
			wierszeRankingu.Add(gameObject);
		}
		wzorWiersza.SetActive(value: true);
		Invoke("UNSET_VALUE", 1901f);
	}
}
