/*
 * Shows one job candidate on a hiring card and hires them. WyswietlInformacjePracownika fills in
 * the name, training count, pay, portrait, trait and efficiency, then keeps the candidate in
 * pracownikDane for Zatrudnij, so it must run first. Zatrudnij can charge crystals, sets the
 * contract dates, saves the prorated first pay and a hire key to PlayerPrefs, registers the hire
 * with DzialPersonalny and refreshes the candidate list. Candidates whose cecha is "Konserwator"
 * take their own branch in both display and hiring.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Pracownik : MonoBehaviour
{
	public void WyswietlInformacjePracownika(PracownikDane pracownik)
	{
		this.nazwaText.text = pracownik.imie;
		if (pracownik != null && pracownik.cecha == "Konserwator")
		{
			this.szkoleniaText.text = string.Empty;
		}
		else
		{
			this.szkoleniaText.text = Tlumaczenia.instancja.Tlumaczenie("Dostępne szkolenia:", null) + " " + pracownik.wiedza.ToString();
		}
		this.pensjaText.text = pracownik.dokladnoscWartosc.ToString() + " " + Gra.abs.AABAB;
		// The portrait is chosen in order: a Konserwator first, then noTime 7, then the default
		// sprite.
		if (pracownik.cecha == "Konserwator")
		{
			this.zdjecie.sprite = DzialPersonalny.BBAB.BBAAAB;
		}
		else if (pracownik.noTime == 7)
		{
			this.zdjecie.sprite = DzialPersonalny.BBAB.ABAAAB;
		}
		else
		{
			this.zdjecie.sprite = DzialPersonalny.BBAB.AABAAB;
		}
		// noTime is passed on as the trait type and dokladnosc picks the shift icon.
		this.WyswietlCeche(pracownik, pracownik.noTime, pracownik.dokladnosc);
		this.pracownikDane = pracownik;
		// The efficiency label is looked up once from the hierarchy and then cached: the second
		// child of cechaText's parent, then that child's third child.
		if (this.wydajnoscText == null)
		{
			this.wydajnoscText = ((this.cechaText.transform.parent.transform.GetChild(1).transform.GetChild(2).gameObject).GetComponent<Text>() ?? null);
		}
		this.wydajnoscText.text = pracownik.efektywnosc + "%";
	}

	private DateTime NastepnyPoniedzialek(DateTime data)
	{
		// Gives the days until the next Monday, or 0 on a Monday. For example, a Wednesday (3)
		// gives (1 - 3 + 7) % 7 = 5.
		int dni = ((int)DayOfWeek.Monday - (int)data.DayOfWeek + 7) % 7;
		return data.AddDays((double)dni);
	}

	public void Zatrudnij(bool zaplac)
	{
		if (zaplac)
		{
			Gra.abs.PayWithCrystals(DzialPersonalny.BBAB.BAABB, false, false);
			AnimacjaPlatnosci.Instance.WlaczAnimacje(DzialPersonalny.BBAB.BAABB.ToString(), Color.red, false);
		}
		this.pracownikDane.dataRozpoczecia = PanelLiczniki.BAB.ABAB;
		// Adding one day first means a Monday hire ends on the following Monday, 7 days later, so
		// the period runs from 1 to 7 days and is never 0.
		this.pracownikDane.dataZakonczenia = this.NastepnyPoniedzialek(PanelLiczniki.BAB.ABAB.AddDays(1.0));
		// First pay is sumaWiedzy scaled by the share of a week left until payday. For example, sumaWiedzy = 70
		// with a hire on a Wednesday gives 5 days and 70 * 5 / 7 = 50.
		float num = (float)this.pracownikDane.sumaWiedzy * (float)Convert.ToInt32((this.pracownikDane.dataZakonczenia - PanelLiczniki.BAB.ABAB).TotalDays) / 7f;
		PlayerPrefs.SetFloat("Pierwsza Wyplata " + this.pracownikDane.indeks, num);
		PlayerPrefsManager.Save();
		DzialPersonalny.BBAB.AAAAB.Add(new Zatrudniony(this.pracownikDane.cecha, this.pracownikDane.potencjal, this.pracownikDane));
		// The key "Zatrudniony {cecha} {potencjal}" stores indeks, so each cecha and potencjal
		// pair keeps one hire, and a later hire into the same pair overwrites it.
		PlayerPrefs.SetInt(string.Concat(new object[]
		{
			"Zatrudniony ",
			this.pracownikDane.cecha,
			" ",
			this.pracownikDane.potencjal
		}), this.pracownikDane.indeks);
		PlayerPrefs.Save();
		// Maintainers are stored in the BBBBB slot keyed by potencjal instead of going through
		// DzialPersonalny.Zatrudnij.
		if (this.pracownikDane.cecha != "Konserwator")
		{
			DzialPersonalny.BBAB.Zatrudnij(this.pracownikDane, this.pracownikDane.cecha, this.pracownikDane.potencjal);
		}
		else
		{
			DzialPersonalny.BBAB.BBBBB[this.pracownikDane.potencjal] = this.pracownikDane;
			DzialPersonalny.BBAB.WlaczBlyskDlaKonserwatora();
		}
		this.pracownikDane.ZapiszPracownikaDoPlayerPrefs();
		PlayerPrefsManager.Save();
		Osiagniecia.instancja.DodajIlosc("Posiadaj 15 pracowników", 1L);
		// The hiring panel is closed before new candidates are added.
		DzialPersonalny.BBAB.ZamknijZatrudnianie();
		DzialPersonalny.BBAB.DodajNowychPracownikow();
	}

	/// <summary>
	/// With typ 2, the trait text is hidden and a shift icon picked by rodzaj is shown instead. Any
	/// typ not listed, including 0 and 7, falls through to "Emeryt".
	/// </summary>
	private void WyswietlCeche(PracownikDane pracownik, int typ, int rodzaj)
	{
		this.cechaText.gameObject.SetActive(true);
		this.zmianaObiekt.SetActive(false);
		if (pracownik != null && pracownik.cecha == "Konserwator")
		{
			this.cechaText.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Konserwator", null);
		}
		else if (typ == 1)
		{
			this.cechaText.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Szybkość", null);
		}
		else if (typ == 2)
		{
			this.cechaText.gameObject.SetActive(false);
			this.zmianaObiekt.SetActive(true);
			if (rodzaj == 1)
			{
				this.zmianaIkona.sprite = PanelLiczniki.BAB.ABB;
			}
			else if (rodzaj == 2)
			{
				this.zmianaIkona.sprite = PanelLiczniki.BAB.BBB;
			}
			else
			{
				this.zmianaIkona.sprite = PanelLiczniki.BAB.AAAB;
			}
		}
		else if (typ == 3)
		{
			this.cechaText.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Wytrzymałość", null);
		}
		else if (typ == 4)
		{
			this.cechaText.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Precyzyjność", null);
		}
		else if (typ == 5)
		{
			this.cechaText.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Lojalność", null);
		}
		else if (typ == 6)
		{
			this.cechaText.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Wybitny", null);
		}
		else
		{
			this.cechaText.text = Tlumaczenia.instancja.Tlumaczenie("Cecha:", null) + " " + Tlumaczenia.instancja.Tlumaczenie("Emeryt", null);
		}
	}

	public Text nazwaText;

	public Text szkoleniaText;

	public TextMeshProUGUI pensjaText;

	public Text cechaText;

	public GameObject zmianaObiekt;

	public Image zmianaIkona;

	public Image zdjecie;

	public Button przyciskZatrudnij;

	public Text tekstPrzycisku;

	public GameObject panelZatrudniania;

	public GameObject panelInformacji;

	/// <summary>
	/// Holds the candidate last passed to WyswietlInformacjePracownika, and Zatrudnij acts on it.
	/// </summary>
	private PracownikDane pracownikDane;

	public bool aktywny;

	private Text wydajnoscText;

	public Image tlo;
}
