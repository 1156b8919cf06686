/*
 * Tallies a vote and ranks the candidates by count, ties by name. If the top one equals
 * Gra.abs.abt, it waits for ZapiszGraczaJakoPrezesaWWW before WyswietlWynikiGlosowania.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class PrzejmowanieSpolki : MonoBehaviour
{
	IEnumerator RozstrzygnijGlosowanie(List<string> glosy, string dataGlosowania) {
		Dictionary<string, int> liczbaGlosow = new Dictionary<string, int>();
		// Reads entries in threes and counts only each first one. An unfinished triple is skipped,
		// so 7 entries count indexes 0 and 3.
		for (int i = 0; i + 2 < glosy.Count; i += 3)
		{
			if (!liczbaGlosow.ContainsKey(glosy[i]))
				liczbaGlosow.Add(glosy[i], 0);
			liczbaGlosow[glosy[i]]++;
		}
		List<string> wyniki = liczbaGlosow.OrderByDescending(x => x.Value).ThenBy(x => x.Key).Select(x => x.Key).ToList();
		if (wyniki.Count > 0 && wyniki[0] == Gra.abs.abt)
		{
			yield return StartCoroutine(ZapiszGraczaJakoPrezesaWWW());
		}
		WyswietlWynikiGlosowania(wyniki, dataGlosowania);
	}
}
