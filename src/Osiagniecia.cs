/*
 * Adds amounts to named counters. DodajIlosc passes the amount to the entry in kafelki whose BBB
 * matches the name. Failing that, it adds the amount to a count kept as a string in PlayerPrefs
 * under the name followed by "ilosc". Animacja enables the button animator for one second.
 * instancja is set in Awake, so callers need Awake to have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Osiagniecia : MonoBehaviour
{
	public static Osiagniecia instancja;

	public List<Osiagniecie> kafelki;

	public List<OsiagniecieDane> osiagniecia;

	public Animator animacjaPrzycisku;

	public GameObject wykrzyknik;

	public bool oknoOtwarte;

	private void Awake()
	{
		instancja = this;
	}

	public void DodajIlosc(string nazwa, long ilosc = 1L)
	{
		Osiagniecie kafelek = kafelki.Find(k => k.BBB == nazwa);
		if (kafelek != null)
		{
			kafelek.ZwiekszIlosc(ilosc);
		}
		else
		{
			long obecna = Convert.ToInt64(PlayerPrefs.GetString(nazwa + "ilosc", "0"));
			PlayerPrefs.SetString(nazwa + "ilosc", (obecna + ilosc).ToString());
			PlayerPrefsManager.Save();
		}
	}

	public void WlaczWykrzyknik()
	{
		wykrzyknik.SetActive(true);
	}

	public IEnumerator Animacja()
	{
		animacjaPrzycisku.enabled = true;
		yield return new WaitForSeconds(1f);
		animacjaPrzycisku.enabled = false;
	}
}
