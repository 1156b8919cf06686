using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;
using System;

public class Minigra : MonoBehaviour {

	public List<Image> przyciski; //Przyciski do wyboru graficzki.
	public GameObject przyciski_cuafc;
	public Text txt_ilosc_punktow; //Text znajdujący się wśród przycisków.
	public Text txt_czas; //Pozostały czas gry.

	public List<Sprite> lista;

	public List<Sprite> lista2;

	public List<Sprite> lista3;

	public Sprite sprite; //Zwykły, szary przycisk.
	DateTime endTime;
	int ilosc_punktow; //Ilość zdobytych punktów.

	public Slider suwak; //Slider znajdujący się pod przyciskami.
	public Text txt_bonus_do_zarobkow;
	public GameObject czas_slider;

	public Text txt_wynik;
	TimeSpan timeRemaining;
	public GameObject wynik; //Okno wyników wyświetlone po zakończeniu minigry.
	public Button przycisk_losowania; //Przycisk rozpoczynający minigrę.
	public Button reset_fargusa; //Przycisk resetujący mnożnik zarobionych punktów.
	Dictionary<int,int> zamiana; //Przyporządkowanie przycisków do ich nowych pozycji.
	List<Vector3> A1; //Pozycje startowe przycisków
	List<Vector3> A2; //Pozycje końcowe przycisków

	float progress;
	bool przesuwanie = false; //Czy przyciski są w trakcie przesuwania?

	public Dictionary<int,RectTransform> buttonRectTransforms; //Przyciski mają stałe pozycje, RectTransorm (nie zawierający informacji o przycisku), ułatwia pracę.
	int selected; //Indeks ostatnio wylosowanej grafiki.

	int mnoznik = 1; //Mnożnik zarobionych punktów.
	bool skalowanieTekstu = false; //Czy jest wykonywane pulsowanie mnoznika?
	bool graTrwa = false; //Czy minigra jest w toku?
	bool kontrolaAlarmu = false; //Czy został już odtworzony dźwięk ostatnich sekund?
	bool nieDawajDzwiekiMnoznikow = false;

	void Start() {
		buttonRectTransforms = new Dictionary<int, RectTransform> ();

		for (int i = 0; i < przyciski.Count; i++) {
			buttonRectTransforms.Add (i, przyciski [i].gameObject.GetComponent<RectTransform>());
		}

		przesuwanie = false;
	}

	//Rozpoczęcie minigry.
	public void RozpocznijMinigre() {
		Singleton<PanelManager>.Instance.GetCompanyPanelBackground().transform.Find("Tabs/Members").GetComponent<Button> ().interactable = false;
		Singleton<PanelManager>.Instance.GetCompanyPanelBackground().transform.Find("Tabs/Chat").GetComponent<Button> ().interactable = false;
		Singleton<PanelManager>.Instance.GetCompanyPanelBackground().transform.Find("Tabs/Upgrades").GetComponent<Button> ().interactable = false;
		Singleton<PanelManager>.Instance.GetCompanyPanelBackground().transform.Find("Tabs/Options").GetComponent<Button> ().interactable = false;
		przyciski_cuafc.SetActive (false);
		czas_slider.SetActive (true);
		LosujGrafiki ();
		endTime = Player.DateTimeUtcNow().AddSeconds(30);

		ilosc_punktow = 0;
		txt_ilosc_punktow.text = Tlumaczenia.instancja.Tlumaczenie("Punkty:", null) + " " + ilosc_punktow;
		mnoznik = 1;
		suwak.value = 0;
		wynik.SetActive (false);
#if BB_OBFUSCATOR_DECOYS
		Osiagniecia.instancja.DodajIlosc("Weź udział w x zadaniach spółki",1);
#else
		Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.CompanyTask);
#endif
		przycisk_losowania.interactable = true;
		reset_fargusa.interactable = true;
		kontrolaAlarmu = false;
		graTrwa = true;
		nieDawajDzwiekiMnoznikow = false;

		if (Singleton<ProductionController>.Instance.GetStand(Singleton<ProductionController>.Instance.numberOfStands).WasBuilt())
			Analytics.CustomEvent("Wzięcie udziału w zadaniu spółki");
	}

	public void WybranieGrafiki() {
		if (!graTrwa)
			return;
		Sprite grafika = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().sprite;
		if (lista2.Contains (grafika) || lista3.Contains (grafika)) {
			ilosc_punktow += 2 * mnoznik;
			float stareWartosci = 1f - suwak.value;
			suwak.value += 0.3333f;
			txt_ilosc_punktow.text = Tlumaczenia.instancja.Tlumaczenie("Punkty:", null);
			txt_ilosc_punktow.text += " " + ilosc_punktow;
			if (suwak.value >= 1) {
				mnoznik++;
				StartCoroutine (PulsowanieMnoznika ());
				if (mnoznik >= 3) {
					mnoznik = 3;
				} else
					suwak.value = stareWartosci;
			}
			LosujGrafiki ();
		} else {
			EventSystem.current.currentSelectedGameObject.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f);
			mnoznik = 1;
			suwak.value = 0;
			StartCoroutine (PulsowanieMnoznika ());
			Singleton<Sounds>.Instance.PlaySound(SoundName.CompanyTaskError);
		}
	}

	void ZamienGrafiki() {
		//Ustalenie ilości przycisków z grafiką.
		int i = UnityEngine.Random.Range (0, przyciski.Count);
		int j = UnityEngine.Random.Range (0, lista.Count);
		while (selected == j) {
			j = UnityEngine.Random.Range (0, lista.Count);
		}
		selected = j;

		for (int d = 0; d < przyciski.Count; d++) {
			przyciski[d].GetComponent<RectTransform>().sizeDelta = new Vector2(120,125);
			przyciski[d].color = new Color(1f, 1f, 1f);
			przyciski [d].GetComponent<Button> ().interactable = true;

			if (i == d) {
				if (j != 6)
					przyciski [d].sprite = lista2 [j];
				else
					przyciski [d].sprite = lista3 [UnityEngine.Random.Range (0, lista3.Count)];
			} else {
				przyciski [d].sprite = lista [j];
			}
		}
	}

	//Zasłonięcie przycisków, wylosowanie ich nowych pozycji i rozpoczęcie przesuwania.
	void LosujGrafiki() {
		foreach (Image przycisk in przyciski) {
			przycisk.sprite = sprite;
			przycisk.color = new Color(1f, 1f, 1f);
			przycisk.GetComponent<RectTransform>().sizeDelta = new Vector2(125,125);
			przycisk.GetComponent<Button> ().interactable = false;
		}

		zamiana = new Dictionary<int, int> ();
		A1 = new List<Vector3> ();
		A2 = new List<Vector3> ();
		int proby = 0;
		for (int e = 0; e < przyciski.Count; e++) {
			int g = UnityEngine.Random.Range (0, przyciski.Count);
			while (zamiana.ContainsValue (g) || e == g) {
				g = UnityEngine.Random.Range (0, przyciski.Count);
				proby++;
				if (proby > 1000)
					break;
			}
			zamiana.Add (e, g);
			A1.Add (buttonRectTransforms [e].localPosition);
			A2.Add (buttonRectTransforms [g].localPosition);
			//Losowanie utknęło - zaczynamy od nowa.
			if (proby > 1000) {
				zamiana = new Dictionary<int, int> ();
				A1 = new List<Vector3> ();
				A2 = new List<Vector3> ();
				proby = 0;
				e = -1;
			}
		}

		progress = 0;
		przesuwanie = true;
		Invoke ("ZamienGrafiki", 0.85f);
	}

	IEnumerator ZapiszWykonanieZadania() {
		string url = Gra.abs.BBBAB + "ZapiszWykonianieZadaniaSpolka.php?spolka=" + WWW.EscapeURL (Gra.abs.AAB, System.Text.Encoding.UTF8) + "&data=" + WWW.EscapeURL (Gra.abs.ZamienDateNaString (DateTime.UtcNow), System.Text.Encoding.UTF8);
		WWW www = new WWW(url);

		yield return www;
	}

	void FixedUpdate() {
		if (timeRemaining.TotalSeconds > 0 && graTrwa) {
			suwak.value -= 0.001f;
			if (suwak.value == 0 && mnoznik > 1) {
				mnoznik -= 1;
				suwak.value = 1;
				StartCoroutine (PulsowanieMnoznika ());
			}
		}
	}

	IEnumerator ZapiszWynik() {
		string url = Gra.abs.BBBAB + "ZapiszWynikMinigra.php?spolka=" + WWW.EscapeURL (Gra.abs.AAB, System.Text.Encoding.UTF8) + "&Nick=" + WWW.EscapeURL (Gra.abs.abt, System.Text.Encoding.UTF8) + "&wynik=" + WWW.EscapeURL(ilosc_punktow.ToString(),System.Text.Encoding.UTF8)+ "&data=" + WWW.EscapeURL (Gra.abs.ZamienDateNaString(DateTime.UtcNow), System.Text.Encoding.UTF8);
		WWW www = new WWW(url);

		yield return www;
		wynik.SetActive (false);
		czas_slider.SetActive (false);

		if (SpolkaZadania.B.wykonanoGRan11 == false && SpolkaZadania.B.iloscPunktowNaParkingu + ilosc_punktow >= SpolkaZadania.B.limitMaxPunktow2SD) {
			string url2 = Gra.abs.BBBAB + "PobierzWynikiMinigra.php?spolka=" + WWW.EscapeURL (Gra.abs.AAB, System.Text.Encoding.UTF8);
			WWW www2 = new WWW(url2);

			yield return www2;

			string TEXT = www2.text;

			string[] list = TEXT.Split (new string[] {"<br/>"}, StringSplitOptions.None);

			List<Wynik> wyniki = new List<Wynik> ();

			SpolkaZadania.B.zdobytePunktyZaGrainUsera3x = 0;
			DateTime dzienWstecz = endTime.AddMinutes (-10);
			for (int i = 0; i < list.Length; i+=3) {
				if (list [i].Length < 3)
					continue;
				if (list [i] == ".")
					break;
				DateTime data = Gra.abs.ZamienStringNaDate (list [i + 2]);
				TimeSpan diff = DateTime.UtcNow - data;
				if (diff.TotalDays < 1)
					wyniki.Add (new Wynik (list [i], Convert.ToInt32 (list [i + 1]), data));
				if (dzienWstecz <= data)
					SpolkaZadania.B.zdobytePunktyZaGrainUsera3x += Convert.ToInt32 (list [i + 1]);
			}

			//Pobranie zdobytych punktów przez wszystkich członków spółki.
			string link = Gra.abs.BBBAB + "PobierzZdobytePunkty.php?spolka=" + WWW.EscapeURL (Gra.abs.AAB, System.Text.Encoding.UTF8);
			WWW getpointsWWW = new WWW(link);
			yield return getpointsWWW;

			string link2 = Gra.abs.BBBAB + "PobierzZdobytePunkty.php?spolka=" + WWW.EscapeURL (Gra.abs.AAB, System.Text.Encoding.UTF8);
			WWW getpointsWWW2 = new WWW(link2);
			yield return getpointsWWW2;

			SpolkaZadania.B.limitMaxPunktow2SD = 800;

			SpolkaUlepszenia.A.DodajPunkt ();
			StartCoroutine (ZapiszWykonanieZadania ());
		} else {
			SpolkaZadania.B.OtworzZakladkeZadania ();
		}

		Spolka.instancja.przyciskZakladki1.GetComponent<Button> ().interactable = true;
		Spolka.instancja.przyciskZakladki2.GetComponent<Button> ().interactable = true;
		Spolka.instancja.przyciskZakladki3.GetComponent<Button> ().interactable = true;
		Spolka.instancja.przyciskZakladki4.GetComponent<Button> ().interactable = true;
		przyciski_cuafc.SetActive (true);
	}

	void Update() {

		if (graTrwa) {

			if (przesuwanie) {
				for (int i = 0; i < przyciski.Count; i++) {
					Przenies (buttonRectTransforms [zamiana [i]].gameObject.GetComponent<RectTransform> (), i, i == 0);
				}

				if (progress >= 1f) {
					przesuwanie = false;
				}
			}
			timeRemaining = endTime - Player.DateTimeUtcNow();
			//Wyświetlenie pozostałego czasu w minigrze oraz ustawienie odpowiedniego wyniku.
			if (timeRemaining.TotalSeconds > 0) {
				txt_czas.text = timeRemaining.Seconds + "s";
				txt_bonus_do_zarobkow.text = Tlumaczenia.instancja.Tlumaczenie("Mnożnik:", null) + " " + mnoznik + "x";
			} else {
				txt_czas.text = "0s";
				wynik.SetActive (true);
				graTrwa = false;
				txt_wynik.text = Tlumaczenia.instancja.Tlumaczenie("Koniec czasu.\nTwój wynik to:", null) + " " + ilosc_punktow;
				if (nieDawajDzwiekiMnoznikow == false) {
					Singleton<Sounds>.Instance.PlaySound(SoundName.CompanyTaskTimeIsOut);
					nieDawajDzwiekiMnoznikow = true;
				}
			}

			//Zmiana koloru tekstu, czas jeszcze nie ucieka.
			if (timeRemaining.TotalSeconds > 6) {
				txt_czas.color = new Color (0.27450982f, 0.3019608f, 0.3647059f);
			} else {
				//Czas ucieka.
				if (kontrolaAlarmu == false) {
					kontrolaAlarmu = true;
					Singleton<Sounds>.Instance.PlaySound(SoundName.LastSecondsOfCompanyTask);
				}
				txt_czas.color = Color.red;
			}
		}
	}

	//Ukończenie minigry i zapisanie zdobytych punktów.
	public void ZamknijKoniecCzasu() {
#if BB_OBFUSCATOR_DECOYS
		StartCoroutine (ZapiszWynik ());
		SpolkaZadania.B.BBB = DateTime.UtcNow;
		PlayerPrefs.SetString ("Ostatnia data minigra", Gra.abs.ZamienDateNaString (DateTime.UtcNow));
		PlayerPrefsManager.Save ();
#else
		Singleton<CompanyTasks>.Instance.SaveScore (ilosc_punktow);
		Singleton<CompanyTasks>.Instance.data.timeWhenPlayerCanTakePart = Player.DateTimeUtcNow ().AddMinutes (60);
		Singleton<Player>.Instance.SaveCompanyTasks (Singleton<CompanyTasks>.Instance.data);
#endif
		przycisk_losowania.interactable = false;
		reset_fargusa.interactable = false;
	}

	//Pulsowanie tekstu mnożnika przy jego zmianie.
	IEnumerator PulsowanieMnoznika() {
		if (!skalowanieTekstu) {

			RectTransform rectTransform = txt_bonus_do_zarobkow.GetComponent<RectTransform>();
			skalowanieTekstu = true;

			for (int j=0; j < 10; j++){
				rectTransform.localScale += new Vector3(0.006666667f, 0.02f, 0);
				yield return null;
			}

			for (int j = 0; j < 10; j++){
				rectTransform.localScale -= new Vector3(0.006666667f, 0.02f, 0);
				yield return null;
			}

			skalowanieTekstu = false;
		}
	}

	void Przenies(RectTransform przycisk, int j, bool czyRun)
	{
		float speed = 0.05f;
		if (czyRun)
		{
			progress += speed;
		}

		przycisk.localPosition = Vector3.Lerp(A1[j], A2[j], progress);
		if (progress <= 1.0f + speed) {
			przycisk.Rotate(new Vector3(0,0,360 * speed));
		}
	}
}
