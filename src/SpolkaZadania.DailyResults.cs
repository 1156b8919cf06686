/*
 * Coroutine that builds the group's daily task view from three server requests made one after
 * another: the per-player results, the time of the last task completion, and a list of earned
 * counts. It sums recent points, derives a point limit and decides whether the daily task is done,
 * then sets the label, progress bar and which panel shows. Finally it merges results by player
 * name and rebuilds the list rows from a template, replacing the rows made on the previous run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Linq;
using System.Text;
using System;


public partial class SpolkaZadania : MonoBehaviour {
	IEnumerator PobierzWykonianieDziennegoZadaniaSpolka(){
		WWW www8 = new WWW (Gra.abs.BBBAB + "PobierzWynikiMinigra.php?spolka=" + WWW.EscapeURL (Gra.abs.AAB, Encoding.UTF8));
		yield return www8;
		// The reply is read as triples of name, points and time separated by <br/>; None keeps
		// empty pieces so every triple stays aligned.
		string[] tekstSplitowany8 = www8.text.Split (new string[]{ "<br/>" }, StringSplitOptions.None);
		List<Wynik> wyniki8 = new List<Wynik> ();
		iloscPunktowNaParkingu = 0;
		// Cut-off one day before ABB, used both for the point sum and for the completion time
		// check.
		DateTime terazZaWeekend = ABB.AddDays (-1);

		for (int i = 0; i < tekstSplitowany8.Length; i += 3) {
			// A short name skips its whole triple, while a lone "." ends the data.
			if (tekstSplitowany8 [i].Length < 3) {
				continue;
			} else if (tekstSplitowany8 [i] == ".") {
				break;
			}
			DateTime czasWykonnia = Gra.abs.ZamienStringNaDate (tekstSplitowany8 [i + 2]);
			// Only entries less than a day old by the UTC clock are listed, separately from the
			// cut-off used for the sum.
			if ((DateTime.UtcNow - czasWykonnia).TotalDays < 1) {
				wyniki8.Add (new Wynik (tekstSplitowany8 [i], Convert.ToInt32 (tekstSplitowany8 [i + 1]), czasWykonnia));
			}
			if (terazZaWeekend <= czasWykonnia) {
				iloscPunktowNaParkingu += Convert.ToInt32 (tekstSplitowany8 [i + 1]);
			}
		}

		WWW czasOstatniejKomendy8 = new WWW (Gra.abs.BBBAB + "PobierzWykonianieZadaniaSpolka.php?spolka=" + WWW.EscapeURL (Gra.abs.AAB, Encoding.UTF8));
		yield return czasOstatniejKomendy8;
		DateTime czasWykonianEstRzadzie3x = Gra.abs.ZamienStringNaDate (czasOstatniejKomendy8.text);

		WWW liczbaZadanZdobytych8 = new WWW (Gra.abs.BBBAB + "PobierzZdobytePunkty.php?spolka=" + WWW.EscapeURL (Gra.abs.AAB, Encoding.UTF8));
		yield return liczbaZadanZdobytych8;

		int maxZaGotowe8 = 0;
		// Non-numeric pieces are skipped; an empty list makes Max throw, which the outer catch
		// absorbs, leaving 0.
		try {
			string[] gotoweZadaniaSplit8 = liczbaZadanZdobytych8.text.Split (new string[]{ "<br/>" }, StringSplitOptions.RemoveEmptyEntries);
			List<int> gotoweSliki8 = new List<int> ();
			foreach (string liczbaWykonan in gotoweZadaniaSplit8) {
				try {
					gotoweSliki8.Add (Convert.ToInt32 (liczbaWykonan));
				} catch {
				}
			}
			maxZaGotowe8 = gotoweSliki8.Max ();
		} catch {
		}

		// Example: a maximum of 3 gives 400 + 300 = 700, while 0 or no data gives 400.
		limitMaxPunktow2SD = 400 + ((maxZaGotowe8 >= 1) ? maxZaGotowe8 * 100 : 0);

		zdobytePunktyZaGrainUsera3x = iloscPunktowNaParkingu;

		// Done if a completion time came back at or after the cut-off, otherwise if the summed
		// points reach the limit.
		wykonanoGRan11 = czasOstatniejKomendy8.text != "" && czasWykonianEstRzadzie3x >= terazZaWeekend;
		if (!wykonanoGRan11) {
			wykonanoGRan11 = iloscPunktowNaParkingu >= limitMaxPunktow2SD;
		}

		if (wykonanoGRan11) {
			textBlokSumaPunkowtwWykonanPrzezGracza4DG.text = Tlumaczenia.instancja.Tlumaczenie ("Ukończono", null);
			textBlokSumaPunkowtwWykonanPrzezGracza4DG.color = new Color(70/255f,77/255f,93/255f);
			paskiCzyxyIprogressBarGradientowy5Uu.value = 1;
			paskiCzyxyIprogressBarGradientowy5Uu.gameObject.transform.GetChild (1).transform.GetChild (0).GetComponent<Image> ().color = Color.green;
			panelZNajlepszymiOsobnikami.SetActive (false);
			panelZZadaniemDnia.SetActive (true);
		} else {
			textBlokSumaPunkowtwWykonanPrzezGracza4DG.text = iloscPunktowNaParkingu + " / " + limitMaxPunktow2SD;
			textBlokSumaPunkowtwWykonanPrzezGracza4DG.color = Color.white;
			// The float cast avoids integer division, so 250 of 400 gives 0.625.
			paskiCzyxyIprogressBarGradientowy5Uu.value = (float)iloscPunktowNaParkingu / limitMaxPunktow2SD;
			paskiCzyxyIprogressBarGradientowy5Uu.gameObject.transform.GetChild (1).transform.GetChild (0).GetComponent<Image> ().color = new Color(0.901f,0.529f,0f);
			panelZNajlepszymiOsobnikami.SetActive (true);
			panelZZadaniemDnia.SetActive (false);
		}

		// Merges entries with the same name into the first one; j-- rechecks the index that
		// RemoveAt shifted, so [A 5, B 2, A 3] becomes [A 8, B 2].
		for (int i = 0; i < wyniki8.Count; i++) {
			for (int j = i + 1; j < wyniki8.Count; j++) {
				if (wyniki8 [i].nazwaGracza == wyniki8 [j].nazwaGracza) {
					wyniki8 [i].liczbaZarobionychPunktow += wyniki8 [j].liczbaZarobionychPunktow;
					wyniki8.RemoveAt (j);
					j--;
				}
			}
		}

		if (ostatniePozyskiaiawane3x == null) {
			ostatniePozyskiaiawane3x = new List<GameObject> ();
		}
		// Rows from an earlier run are destroyed so repeated calls do not stack duplicates.
		if (ostatniePozyskiaiawane3x.Count > 0) {
			foreach (GameObject aa in ostatniePozyskiaiawane3x) {
				Destroy (aa);
			}
			ostatniePozyskiaiawane3x.Clear ();
		
		}

		// The template is enabled while cloning so the copies start active, then hidden again at
		// the end.
		szablonOstatnieZObi3x.SetActive (true);
		contentOstatniePolyskiaiaans3x.GetComponent<VerticalLayoutGroup> ().enabled = true;

		for (int i = 0; i < wyniki8.Count; i++) {
			GameObject obiektAi = Instantiate (szablonOstatnieZObi3x);
			obiektAi.transform.SetParent (contentOstatniePolyskiaiaans3x.transform, false);
			// Row children are 0 for the rank starting at 1, 1 for the name and 2 for the points.
			obiektAi.transform.GetChild (0).gameObject.GetComponent<Text> ().text = (i+1).ToString ();
			obiektAi.transform.GetChild (1).gameObject.GetComponent<Text> ().text = wyniki8 [i].nazwaGracza;
			obiektAi.transform.GetChild (2).gameObject.GetComponent<Text> ().text = wyniki8 [i].liczbaZarobionychPunktow.ToString ();
			ostatniePozyskiaiawane3x.Add (obiektAi);
		}

		szablonOstatnieZObi3x.SetActive (false);
		Invoke ("PoUlamkuSekundy", 0.1f);
	}
}
