/*
 * Fetches a list of named entries from a PHP endpoint, filtered by the search field when it holds
 * at least three characters, and builds up to 20 rows by cloning a template item. A second request
 * returns the names that get a password icon. Rows made by one fetch are kept in tempSpolkiObj and
 * destroyed at the start of the next non-empty fetch. After building, two delayed calls resize the
 * layout, slide the content back down by the 1000 units WlaczListeSpolek added, and start the
 * panel animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ListaSpolek : MonoBehaviour {

	public GameObject content;
	public List<GameObject> spolkiObj;
	public GameObject ZalozylesJuzSpolke;
	public static ListaSpolek instance;

	public GameObject TextBrakuSpolek;
	public InputField NazwaInput;

	public GameObject blad;
	public Text TextBlad;

	public Sprite Member;
	public Sprite SpolkaOkrag;

	/// <summary>
	/// Rows created by the last fetch; PoUlamkuSekundy and Wysokosc read them after the coroutine
	/// ends.
	/// </summary>
	List<GameObject> tempSpolkiObj;
	public GameObject okienkoItemu;
	public GameObject LayoutObj;

	void Start(){
		instance = this;
	}

	IEnumerator PobierzNazwySpolekIOpis (){
		string a = Gra.abs.BBBAB + "WszystkieSpolkiFabryka3.php";
		// With fewer than three characters the request goes out unfiltered; the search text is
		// URL-escaped as UTF-8.
		if (NazwaInput.text.Length >= 3)
			a = Gra.abs.BBBAB + "WszystkieSpolkiFabryka3.php?nazwa=" + WWW.EscapeURL (NazwaInput.text.ToString (), System.Text.Encoding.UTF8);
		
		WWW www = new WWW (a);
		yield return www;

		// An empty response shows TextBrakuSpolek and undoes the 1000-unit upward shift from
		// WlaczListeSpolek, since PoUlamkuSekundy is not scheduled on this path.
		if (www.text.Length == 0) {
			TextBrakuSpolek.SetActive (true);
			content.transform.localPosition -= new Vector3 (0, 1000, 0);
		} else {
			// Every "<br/>" becomes a line break and every period is stripped before splitting.
			string wwwtext = www.text.Replace ("<br/>", "\n").Replace (".", "");
			List<string> splittedLista = wwwtext.Split (new char[]{ '\n' }).ToList ();

			List<string> listaSpolek;
			listaSpolek = new List<string>();

			// Each record spans six lines, with the name first. For example, two records plus a
			// trailing empty entry give Count 13, so names are read at indices 0 and 6.
			for(int i = 0; i<splittedLista.Count-1; i+=6){
				string wwww = splittedLista [i];
				listaSpolek.Add (wwww);
			}

			// Distinct keeps the first occurrence of each name, in its original order.
			listaSpolek = listaSpolek.Distinct ().ToList();

			int x = 0;
			if (tempSpolkiObj == null) {
				tempSpolkiObj = new List<GameObject> ();
			}

			if (tempSpolkiObj.Count > 0) {
				foreach (GameObject p in tempSpolkiObj) {
					Destroy (p);
				}
				tempSpolkiObj.Clear ();
			}

			// The template is active while it is cloned and is hidden again after the loop.
			okienkoItemu.SetActive (true);
			LayoutObj.GetComponent<VerticalLayoutGroup> ().enabled = true;

			a = Gra.abs.BBBAB + "SpolkiHaslo.php";
			WWW www2 = new WWW (a);
			yield return www2;

			string napr = www2.text;

			// The second response is a list of names separated by "<br/>", used only as a
			// membership test.
			string[] splittedNick2 = napr.Split (new string[]{ "<br/>" }, StringSplitOptions.RemoveEmptyEntries);

			// Walks the names from last to first, so rows appear in reverse response order. The
			// counter x stops the loop after 20 rows.
			for (int i = listaSpolek.Count-1; i >= 0; i--) {
				int y = 0;

				// y ends at the first line equal to the name. Fields y+1, y+2, y+3 and y+5 are
				// read relative to it.
				for (; splittedLista [y] != listaSpolek [i]; y++) {
				}

				x = x + 1;
				if (x > 20)
					break;

				GameObject spolki = (GameObject)Instantiate (okienkoItemu);
				spolki.transform.SetParent (LayoutObj.transform, false);
				GameObject vip = spolki.transform.GetChild (0).gameObject;

				// A match with the stored "Spolka" preference shows child 0 and paints the row
				// orange.
				bool mojaSpolka = PlayerPrefs.GetString ("Spolka", "") == listaSpolek [i];
				if (mojaSpolka) {
					vip.SetActive (true);
				} else {
					vip.SetActive (false);
				}

				GameObject haslo = spolki.transform.GetChild (1).gameObject.transform.GetChild (1).gameObject;

				bool maHaslo = splittedNick2.Contains (splittedLista [y]);
				if (maHaslo) {
					haslo.SetActive (true);
				} else {
					haslo.SetActive (false);
				}

				Text nazwa = spolki.transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.GetComponent<Text> ();
				nazwa.text = listaSpolek [i];

				Text stanowisko = spolki.transform.GetChild (2).gameObject.GetComponent<Text> ();
				Text ranga = spolki.transform.GetChild (3).gameObject.GetComponent<Text> ();
				Text naCzym = spolki.transform.GetChild (4).gameObject.GetComponent<Text> ();

				if (mojaSpolka) {
					nazwa.color = new Color (255f / 255f, 151f / 255f, 0f / 255f);
					stanowisko.color = new Color (255f / 255f, 151f / 255f, 0f / 255f);
					ranga.color = new Color (255f / 255f, 151f / 255f, 0f / 255f);
					naCzym.color = new Color (255f / 255f, 151f / 255f, 0f / 255f);

					if (maHaslo) {
						haslo.GetComponent<Image> ().sprite = SpolkaOkrag;
					}
				} else {
					nazwa.color = new Color (70f / 255f, 77f / 255f, 93f / 255f);
					stanowisko.color = new Color (70f / 255f, 77f / 255f, 93f / 255f);
					ranga.color = new Color (70f / 255f, 77f / 255f, 93f / 255f);
					naCzym.color = new Color (70f / 255f, 77f / 255f, 93f / 255f);

					if (maHaslo) {
						haslo.GetComponent<Image> ().sprite = Member;
					}
				}

				WierszSpolki wierszSpolki = spolki.GetComponent<WierszSpolki> ();
				wierszSpolki.nazwa_spolki = listaSpolek [i];
				wierszSpolki.aktualnePunkty = Convert.ToInt32 (splittedLista [y + 1]);

				// Needed points grow by 2 per level: level 1 gives 10 and level 3 gives 14.
				wierszSpolki.PotrzebnePunkty = 10 + ((Convert.ToInt32 (splittedLista [y + 2])) - 1) * 2;
				wierszSpolki.poziomSpolki = Convert.ToInt32 (splittedLista [y + 2]);

				stanowisko.text = wierszSpolki.aktualnePunkty.ToString () + "/" + wierszSpolki.PotrzebnePunkty;

				int Koszt = 0;

				// An unparseable cost leaves Koszt at 0.
				try{
					Koszt = Convert.ToInt32 (splittedLista [y + 3]);
				}catch{
				}
				ranga.text = Tlumaczenia.instancja.Tlumaczenie ("Prestiż:", null) + " " + Koszt.ToString ();

				try{
					naCzym.text = Convert.ToInt32 (splittedLista [y + 5]).ToString ();
					wierszSpolki.pozycja = Convert.ToInt32 (splittedLista [y + 5]);
				}catch{
					naCzym.text = "0";
					wierszSpolki.pozycja = 0;
				}

				Button btnKup = spolki.transform.GetChild (5).gameObject.GetComponent<Button> ();
				// Enabled only when the row's points are below the needed points and Gra.abs.ABAB
				// is at least Koszt.
				if (wierszSpolki.aktualnePunkty < wierszSpolki.PotrzebnePunkty && Gra.abs.ABAB >= Koszt) {
					btnKup.interactable = true;
				} else {
					btnKup.interactable = false;
				}
				tempSpolkiObj.Add (spolki);
			}

			okienkoItemu.SetActive (false);
			// The delays let the layout group place the new rows first: the resize runs at 0.1 s
			// and the extra offset at 0.2 s.
			Invoke ("PoUlamkuSekundy", 0.1f);
			Invoke ("PoUlamkuSekundy2", 0.2f);
			content.SetActive (true);

		}
	}

	public void WlaczListeSpolek(){
		// Shifts the content up by 1000. The coroutine shifts it back, either on an empty response
		// or in PoUlamkuSekundy.
		instance.content.transform.localPosition += new Vector3 (0, 1000, 0);
		StartCoroutine (PobierzNazwySpolekIOpis());
		ZmianyUstawienKamery.A.AktywnaKamera = false;
	}

	/// <summary>
	/// Moves the rows to the layout's parent while offsetMin is set from Wysokosc, then puts them
	/// back under the layout.
	/// </summary>
	void PoUlamkuSekundy(){
		foreach (GameObject c in tempSpolkiObj) {
			c.transform.SetParent(LayoutObj.transform.parent);
		}

		LayoutObj.GetComponent<RectTransform> ().offsetMin =  new Vector2 (0, Wysokosc ());
		foreach (GameObject c in tempSpolkiObj) {
			c.transform.SetParent(LayoutObj.transform);
		}

		content.transform.localPosition -= new Vector3 (0, 1000, 0);
	}	

	void PoUlamkuSekundy2(){
		RectTransform right = LayoutObj.GetComponent<RectTransform>();
		// Lowers the bottom offset by a further 10 after the first resize, then animates the
		// members panel.
		right.offsetMin = new Vector2(right.offsetMin.x, right.offsetMin.y - 10);
		StartCoroutine(AnimacjaOkien.B.Okno(SpolkaListaCzlonkow.instance.PowerMenu_Panel_Rect, false));
	}

	/// <summary>
	/// Returns the last row's local y plus 475, or -100 when there are no rows.
	/// </summary>
	float Wysokosc (){
		if (tempSpolkiObj.Count > 0) {
			return tempSpolkiObj.Last ().GetComponent<RectTransform> ().localPosition.y +475;
		}else
			return -100;
	}

	public void ZamknijListeSpolek(){
		content.SetActive (false);
		ZmianyUstawienKamery.A.AktywnaKamera = true;
		SpolkaListaCzlonkow.instance.Restaurant_PrzebieralniaPanel_Obiekt.SetActive (false);
		// Moves the members panel back to x = -1200 alongside hiding the list.
		SpolkaListaCzlonkow.instance.PowerMenu_Panel_Rect.anchoredPosition = new Vector2 (-1200, 0);
	}

	public void OnEndEdit() {
		// The same three-character minimum as the filter: shorter input shows the error panel
		// instead of fetching.
		if (NazwaInput.text.Length < 3) {
			blad.SetActive (true);
		} else {
			WlaczListeSpolek ();
		}
	}

	public void WlaczZalozylesJuzSpolke(){
		ZalozylesJuzSpolke.SetActive (true);
	}
	public void ZamknijZalozylesJuzSpolke(){
		ZalozylesJuzSpolke.SetActive (false);
	}

	public void ZamknijSprawdzCzyJestesPodlaczonyDoInternetu(){
		TextBrakuSpolek.SetActive (false);
	}

	public void ZamknijInformacjaZaKrotkieSzukaneSlowo(){
		blad.SetActive (false);
	}
}
