/*
 * Runs the staff panel each frame and loads or refreshes its list of job offers. Update enables
 * two buttons when Gra.abs.B reaches AAABB or BAABB, and enables the ad button when an ad can be
 * shown. It also counts down to the next 12:00 UTC list refresh and adds wiedza to workers for
 * each full period since dataRozpoczecia. Offers are stored in PlayerPrefs under "Pracownicy" as
 * space-separated integers. WlaczZatrudnianie rebuilds that list when it is empty or more than 24
 * hours old, and otherwise reloads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.Analytics;

public partial class DzialPersonalny : MonoBehaviour
{
    private List<string> ABAAB = new List<string>();
    private List<string> BBAAB = new List<string>();
    private List<string> AABAB = new List<string>() { "Stanowisko - rama", "Stanowisko - zawieszenie", "Stanowisko - silnik", "Stanowisko - tapicerka", "Stanowisko - karoseria", "Konserwator" };
    private float BBBAAB = 95;

	bool PracownikJestZatrudniony(string A, int B)
	{
		// The key joins A and B with spaces, for example "Zatrudniony X 3". A missing key reads as
		// "nie", so only a stored "tak" counts as hired.
		if (PlayerPrefs.GetString("Zatrudniony " + A + " " + B.ToString(), "nie") == "tak")
		{return true;}
		return false;
	}

    public void WlaczBlyskDlaKonserwatora()
    {
        var index = 0;
        foreach (var item in BAABAB)
        {
            // Only the BAABAB element at position A pulses; if A is outside the list, nothing
            // starts.
            if (index == A)
            {
                StartCoroutine(PulsacjaG(item));
            }

            index++;
        }
    }

void Update()
{
    ABBAB.interactable = Gra.abs.B >= AAABB;
    BBABB.interactable = Gra.abs.B >= BAABB;
    DateTime utcNow = DateTime.UtcNow;
    // The target is the next 12:00 UTC. At 15:30 it is tomorrow noon, leaving 20h 30m; at 09:00 it
    // is today noon, leaving 3h 0m.
    if (DateTime.UtcNow.Hour >= 12)
    {
        utcNow = utcNow.AddDays(1);
    }

    utcNow = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day, 12, 0, 0);
    var date = utcNow - DateTime.UtcNow;
    ABAB.text = Tlumaczenia.instancja.Tlumaczenie("Lista pracowników zostanie odświeżona za:") + " " + date.Hours + "h " + date.Minutes + "m";
    if (Reklamy.Instance.CzyMogeWyswietlicReklame())
    {
        BBBAB.interactable = true;
    }
    else
    {
        BBBAB.interactable = false;
    }
    

    foreach (var A in AAAAB)
    {
        TimeSpan a = PanelLiczniki.BAB.ABAB - A.pracownikDane.dataRozpoczecia;
        // With BBAB = 2 and 50 hours elapsed, 50 >= 48, so b = floor(2.08 / 2) = 1.
        if (a.TotalHours >= 24 * PanelLiczniki.BAB.BBAB)
        {
            int b = Mathf.FloorToInt((float)a.TotalDays / PanelLiczniki.BAB.BBAB);
            A.pracownikDane.wiedza += b;


            // Stands are redrawn only while AAAB is blocking raycasts.
            if (AAAB.blocksRaycasts)
            {
                foreach (var B in ABABB)
                {
                    B.WyswietlStanowisko();
                }
            }


            if (Statystyki.AAAAAB.AAAB.activeInHierarchy)
            {
                Statystyki.AAAAAB.WyswietlStazPracownika();
                Statystyki.AAAAAB.CzyMozeSieSzkolicDalej();
            }

            // The reference date moves forward by the credited days (b * BBAB), so the next
            // increment comes a full period later.
            A.pracownikDane.dataRozpoczecia = A.pracownikDane.dataRozpoczecia.AddDays(b * PanelLiczniki.BAB.BBAB);
            A.pracownikDane.ZapiszPracownikaDoPlayerPrefs();
        }
    }
    KonserwacjaStanowisk();
    // Wages are skipped during the first second after the level loads.
    if (Time.timeSinceLevelLoad > 1)
    {
        Pensje();
    }
}

		/// <summary>
		/// Returns false as soon as any entry on shift ABBB with stand type A has an unhired
		/// worker; otherwise it returns true, including for an empty list.
		/// </summary>
		bool NaObecnejZmianieNieMaPracownika(string A)
	{
		foreach (var B in AAAAB)
		{if (B.idStanowiska == PanelLiczniki.BAB.ABBB && B.typStanowiska == A && !B.pracownikDane.zatrudniony)
			{return false;}}
		return true;
	}

	internal float IloscEnergii(float x)
	{
		// The result is 1 / (x / BBAB * 3600). With x = 8 and BBAB = 1 this is 1/28800, so one
		// call per second fills 0 to 1 in 8 hours.
		float A = x / PanelLiczniki.BAB.BBAB;
		A *= 3600;
		return 1 / (A);
	}

	public Stanowisko GetStandByNumber(int A)
{
    // Returns the first stand whose level equals A, or null if none matches.
    return ABABB.Find(item => item.poziomStanowiska == A);
}

	IEnumerator OtworzNiewidocznyDzialPersonalny()
	{
		// AAB and ABB block clicks while invisible for 0.1 s, then all three groups become
		// interactive.
		AAB.alpha = 0;
		AAB.blocksRaycasts = true;
		AAB.interactable = false;
		BAB.alpha = 0;
		BAB.blocksRaycasts = false;
		BAB.interactable = false;
		ABB.alpha = 0;
		ABB.blocksRaycasts = true;
		ABB.interactable = false;
		gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		if (Statystyki.AAAAAB.blokada)
		{
			Statystyki.AAAAAB.blokada = false;
			GameObject.Find("Blokada").transform.Find("StatystykiBlokada").GetComponent<Image>().raycastTarget = false;
		}
		AAB.blocksRaycasts = false;
		BAB.blocksRaycasts = false;
		ABB.blocksRaycasts = false;
		AAB.interactable = true;
		BAB.interactable = true;
		ABB.interactable = true;
	}

    public void ZmienPosrednika(bool A)
	{
		// With A false the refresh costs AAABB and shows a red payment animation; with A true an
		// ad is shown instead. Either way the list is rebuilt.
		if (!A)
		{
			Gra.abs.PayWithCrystals(AAABB, false, false);
			AnimacjaPlatnosci.Instance.WlaczAnimacje(AAABB.ToString(), Color.red, false);
		}
		else
		{
			Reklamy.Instance.WyswietlReklame();
		}

		DodajNowychPracownikow();
		WyswietlPracownikow();
		StartCoroutine(slideAllDpt(null));
		if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
		{Analytics.CustomEvent("Odświeżenie zmiany listy pracowników");}
	}

		void WczytajPracownikowZPlayerPrefs()
	{
		BBBB.Clear();

        // Empty tokens are dropped, so leading, trailing or double spaces are harmless;
        // Convert.ToInt32 throws on any non-numeric token. BBBB is cleared first, so loading
        // replaces the list rather than appending to it.
        string[] stringArray1 = PlayerPrefs.GetString("Pracownicy", string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        var stringArray = new List<int>();
        foreach (var item in stringArray1)
        {
            stringArray.Add(Convert.ToInt32(item));
        }
      
          foreach (int B in stringArray)
        {
            PracownikDane A = new PracownikDane(B);
            BBBB.Add(A);
        }
    }

	void UpdateCoSekunde()
	{
		foreach (var A in AAAAB)
		{
			bool B = false;
			foreach (Stand C in AAAAAB)
			{
				// A worker counts as busy when any stand holds a worker with the same indeks; only
				// idle workers regain energy.
				if (C.AAAAB != null && C.AAAAB.indeks == A.pracownikDane.indeks)
				{
					B = true;
					break;
				}
			}

			if (!B)
			{
				A.pracownikDane.doswiadczenie += IloscEnergii(8);
				if (A.pracownikDane.doswiadczenie > 1)
				{A.pracownikDane.doswiadczenie = 1;}
				A.pracownikDane.ZapiszPracownikaDoPlayerPrefs();
			}
		}
	}

	private bool NieMaZadnychOfertPracy()
	{
		//Ta funkcja zwraca prawde jesli nie mamy żadnych ofert pracy
		if (BBBB.Count == 0 && PlayerPrefs.GetString("Pracownicy", string.Empty) == string.Empty)
		{
			return true;
		}

		return false;
	}

	private bool OstatnieOfertyPracySaZbytStare()
	{
		// A missing key defaults to two days ago, so a list that was never saved counts as stale.
		this.BAAAB = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("ostatnieNoweOfertyPracy", Gra.abs.ZamienDateNaString(DateTime.UtcNow.AddDays(-2))));


		// Exactly 24 hours is not yet stale.
		if ((DateTime.UtcNow - this.BAAAB).TotalHours > 24)
		{
			return true;
		}

		return false;
	}	

	public void WlaczZatrudnianie(string A, int B)
    {
        BAAB.SetActive(true);
        AAAB.alpha = 0;
        AAAB.blocksRaycasts = false;
        Gra.abs.WczytajKomponentDlaWszystkichChild(AAAB.gameObject);

        AABB.text = Tlumaczenia.instancja.Tlumaczenie(A);

        // BABB keeps the untranslated key A.
        BABB = A;

        // The list is rebuilt when there are no offers or they are stale; otherwise the stored
        // offers are reloaded.
        if (NieMaZadnychOfertPracy() || OstatnieOfertyPracySaZbytStare())
        {
            DodajNowychPracownikow();
        }
        else
        {
            WczytajPracownikowZPlayerPrefs();
        }

        WyswietlPracownikow();
        PrzyciskiZatrudnij();
    }
}
