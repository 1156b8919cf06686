/*
 * Walks the player through dissolving their company, from a confirmation panel to a
 * signed-statement panel and then a server request. The company name in Gra.abs.AAB appears in
 * both panels' text and is sent to the server. Once the request finishes, the name is cleared in
 * memory and in PlayerPrefs, and the company panels are swapped out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;


public class RozwiazywanieSpolki : MonoBehaviour {

	public static RozwiazywanieSpolki A;

	public GameObject B;
	public GameObject AB;

	public Text BB;
	public Text AAB;
	public GameObject BAB;
	public GameObject ABB;


	public RozwiazywanieSpolki()
	{
	}

	public void OtworzRozwiazywanieSpolki()
	{
		B.SetActive (true);
		BB.text = Tlumaczenia.instancja.Tlumaczenie ("Czy jesteś pewien, że chcesz rozwiązać spółkę /1/? \n Zostanie ona na stałe usunięta, a bonusy z ulepszeń przestaną oddziałowywać na członków.", new List<string>{ Gra.abs.AAB});
	}
	public void OtworzOswiadczenie()
	{
		// Hides the confirmation panel so that only the statement panel stays visible.
		B.SetActive(false);
		AB.SetActive(true);
		AAB.text = Tlumaczenia.instancja.Tlumaczenie("Ja, /1/ rozwiązuję spółkę /2/ z dniem /3/", new List<string> { Gra.abs.abt, Gra.abs.AAB, PanelLiczniki.BAB.ABAB.ToShortDateString() });
	}
	public void ZamknijRozwiazywanieSpolki()
	{
		B.SetActive (false);
	}
	public void ZamknijOswiadczenie()
	{
		AB.SetActive(false);
	}

	public void RozwiazSpolke()
	{
		StartCoroutine(RozwiazSpolkeWWW());
		SoundManager.instance.PlayDismissCompany();
	}

	IEnumerator RozwiazSpolkeWWW()
	{
		string url = Gra.abs.BBBAB;

		string FilenameWithoutPath = "ZapiszRozwiazanaSpolke.php?spolka="; url += FilenameWithoutPath;
		// UTF-8 URL escaping keeps spaces and non-ASCII letters in the name intact as the spolka
		// query value.
		string escapedName = WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8); url += escapedName;
		WWW google = new WWW(url);
		yield return google;
		// These steps run once the request completes whatever its outcome, since the response is
		// never read.
		Gra.abs.AAB = string.Empty;
		PlayerPrefs.SetString("Spolka", string.Empty);
		PlayerPrefsManager.Save();
		Spolka.instancja.panelBoczny.SetActive(false);
		ZamknijOswiadczenie();
		BAB.SetActive(true);
		ABB.SetActive(false);
		if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
		Analytics.CustomEvent("Rozwiązanie spółki");
	}
}
