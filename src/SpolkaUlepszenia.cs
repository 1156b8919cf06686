/*
 * Keeps a points balance for the value in Gra.abs.AAB and syncs it, along with upgrade levels,
 * with PHP endpoints under Gra.abs.BBBAB. Upgrade changes wait in three parallel lists, and Update
 * sends only their head. BBB stays true until that request's coroutine returns and drops the head.
 * Points are read and written by separate requests, shown in the AB label, and can be pulsed on
 * screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SpolkaUlepszenia : MonoBehaviour
{
	public static SpolkaUlepszenia A;
	public int B = 0;

	public UnityEngine.UI.Text AB;

	public bool BBB = false;
	private bool czyPulsuje = false;

	public List<UlepszenieSpolkiDane> BB;

	public List<string> AAB;

	public List<int> BAB;

	public List<int> ABB;

	/// <summary>
	/// A and the lists are set only in Start, so a call made before Start finds A null or the lists
	/// missing.
	/// </summary>
	void Start(){A = this;AAB = new List<string>();BAB = new List<int>();ABB = new List<int>();}
	void Update()
	{
		// AAB, BAB and ABB must stay the same length and in step, since index 0 of each forms one
		// pending request.
		if(AAB.Count > 0 && !BBB)
		{
			int typ = BAB[0];
			string ulepszenie = AAB[0];
			int poziom = ABB[0];

			BBB = true;

			// A type of 2 saves a new upgrade at level 2. Any other type passes typ as the level
			// argument and the ABB value as points.
			if(typ == 2)
				StartCoroutine(ZapiszPoziomUlepszeniaWWW(ulepszenie, poziom));
			else
				StartCoroutine(ZmienPoziomUlepszeniaWWW(ulepszenie, typ, poziom));
		}
	}

	public int PobierzPoziomUlepszenia(string ulepszenie)
	{
		// Without text in Gra.abs.AAB, or with no entry in BB whose A matches, the level defaults
		// to 1.
		if(Gra.abs.AAB != string.Empty)
		{
			foreach(UlepszenieSpolkiDane UlepszenieSpolkiDane in BB)
			{
				if(UlepszenieSpolkiDane.A == ulepszenie)
					return UlepszenieSpolkiDane.AB;
			}
		}

		return 1;
	}

	public IEnumerator PobierzPoziomyUlepszen()
	{
		foreach(UlepszenieSpolkiDane ulepszenie in BB)
		{
			ulepszenie.PobierzPoziomUlepszenia();
			// Yields after each entry, so the refresh runs one entry per frame.
			yield return null;
		}
	}

	public void PobierzPunkty()
	{
		StartCoroutine(PobierzPunktyWWW(false));
	}

	[System.Diagnostics.DebuggerHidden()]
	IEnumerator PobierzPunktyWWW(bool punktyBy10s)
	{
		{
			string url = Gra.abs.BBBAB + "PobierzPunkty.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8);
			WWW www = new WWW(url);
			yield return www;

			// A failed request says nothing of the stored points, so they are neither read nor written.
			if(!string.IsNullOrEmpty(www.error))
				yield break;

			try
			{
				B = Convert.ToInt32(www.text);

			}
			catch
			{
				// An unparsable reply resets the balance to 0 and writes that 0 back to the
				// server.
				B = 0;

				StartCoroutine(ZapiszPunktyWWW(0));
			}

			AB.text = Tlumaczenia.instancja.Tlumaczenie("Dostępne punkty:") + " " + B;

			// PobierzPunkty always passes false, so only other callers add a point here.
			if(punktyBy10s == true)
			{
				B++;

				StartCoroutine(ZapiszPunktyWWW(B));
			}
		}
	}

	[System.Diagnostics.DebuggerHidden()]
	IEnumerator ZapiszPunktyWWW(int punkty)
	{
		string url = Gra.abs.BBBAB + "ZapiszPunkty.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8) + "&punkty=" + WWW.EscapeURL(punkty.ToString(), Encoding.UTF8);
		WWW www = new WWW(url);
		yield return www;
	}

	[System.Diagnostics.DebuggerHidden()]
	IEnumerator ZmienPoziomUlepszeniaWWW(string ulepszenie, int poziom, int punkty)
	{
		{
			string url = Gra.abs.BBBAB + "ZmienUlepszenie.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8) + "&ulepszenie=" + WWW.EscapeURL(ulepszenie, Encoding.UTF8) + "&poziom=" + WWW.EscapeURL(poziom.ToString(), Encoding.UTF8) + "&punkty=" + WWW.EscapeURL(punkty.ToString(), Encoding.UTF8);
			WWW www = new WWW(url);
			yield return www;
			// The head is dropped whatever the reply, so a failed request is never retried.
			BBB = false;

			BAB.RemoveAt(0);
			AAB.RemoveAt(0);
			ABB.RemoveAt(0);
		}
	}

	[System.Diagnostics.DebuggerHidden()]
	IEnumerator ZapiszPoziomUlepszeniaWWW(string ulepszenie, int punkty)
	{
		{
			string url = Gra.abs.BBBAB + "ZapiszNoweUlepszenie.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8) + "&ulepszenie=" + WWW.EscapeURL(ulepszenie, Encoding.UTF8) + "&poziom=" + WWW.EscapeURL("2", Encoding.UTF8) + "&punkty=" + WWW.EscapeURL(punkty.ToString(), Encoding.UTF8);
			WWW www = new WWW(url);
			yield return www;
			BBB = false;

			BAB.RemoveAt(0);
			AAB.RemoveAt(0);
			ABB.RemoveAt(0);
		}
	}

	public void OdejmijPunkty(int wartosc)
	{
		// Only PlayerPrefs is updated here, and no request reaches the server.
		B = B - wartosc;

		PlayerPrefs.SetInt("dostepnePunkty", B);
		PlayerPrefsManager.Save();

		AB.text = Tlumaczenia.instancja.Tlumaczenie("Dostępne punkty:") + " " + B;
	}

	public void DodajPunkt()
	{
		StartCoroutine(DodajPunktWWW());
	}

	[System.Diagnostics.DebuggerHidden()]
	IEnumerator DodajPunktWWW()
	{
		{
			string url = Gra.abs.BBBAB + "PobierzPunkty.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8);
			WWW www = new WWW(url);
			yield return www;

			// A failed request says nothing of the stored points, so they are neither read nor written.
			if(!string.IsNullOrEmpty(www.error))
				yield break;

			try
			{
				B = Convert.ToInt32(www.text);

			}
			catch
			{
				B = 0;
			}

			// A reply of "7" saves 8, and an unparsable reply saves 1.
			B++;

			StartCoroutine(ZapiszPunktyWWW(B));
		}
	}

	public IEnumerator PulsowanieDostepnePunkty()
	{
		RectTransform tekst = AB.GetComponent<RectTransform>();

		// The flag stops overlapping pulses from compounding the scale. Ten frames of +0.02 take a
		// scale of 1 to 1.2, and ten of -0.02 bring it back to 1.
		if(!czyPulsuje)
		{
			tekst = AB.GetComponent<RectTransform>();
			czyPulsuje = true;

			for(int i = 0; i < 10; i++)
			{
				tekst.localScale = tekst.localScale + new Vector3(0.02f, 0.02f, 0);
				yield return null;
			}

			for(int i = 0; i < 10; i++)
			{
				tekst.localScale = tekst.localScale - new Vector3(0.02f, 0.02f, 0);
				yield return null;
			}

			czyPulsuje = false;
		}
	}
}
