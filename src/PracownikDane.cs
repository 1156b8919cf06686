/*
 * Holds one worker's stats and reads or writes them as a single space-separated record in
 * PlayerPrefs, under a key built from the worker's index. Two constructors parse such a record:
 * one fetches it from PlayerPrefs and the other takes it as an argument. The third builds a new
 * worker from given stats. Names and trait text are stored with spaces turned into dots so each
 * stays one token, and ZapiszPracownikaDoPlayerPrefs writes the fields in the same order the
 * constructors read them. dokladnoscWartosc is never stored; it is recomputed from the bonuses and
 * sumaWiedzy.
 */
using System;
using UnityEngine;
using System.Globalization;
using System.Linq;

public class PracownikDane
{
	public string imie;
	public int wiedza;
	public int sumaWiedzy;
	public int dokladnosc;
	public int efektywnosc;
	public int noTime;
	public string typ;
	public string cecha;
	public int potencjal;
	public DateTime dataRozpoczecia;
	public DateTime dataZakonczenia;
	public int premiaOdczyt;
	public int premiaWartosc;
	public int premiaSzybkosc;
	public bool zatrudniony;
	public int maxDoswiadczenie;
	public float doswiadczenie;
	public int dokladnoscWartosc;
	public int indeks;

	public PracownikDane(int indeks)
	{
		// Token order here must match the string built in ZapiszPracownikaDoPlayerPrefs; fewer
		// than 15 tokens makes the indexing below throw, and a non-numeric token makes
		// Convert.ToInt32 throw.
		string danePracownika = PlayerPrefs.GetString("Pracownik " + indeks.ToString() + " danePracownika");
		// Rozdzielenie danych i rzutownie ich na poprawne zmienne
		string[] dane = danePracownika.Split (new char[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Dots were written in place of spaces on save, so the name splits as one token; here they
		// become spaces again.
		imie = dane[0].Replace(".", " ");
		wiedza = Convert.ToInt32(dane[1]);
		sumaWiedzy = Convert.ToInt32(dane[2]);
		noTime = Convert.ToInt32(dane[3]);
		dokladnosc = Convert.ToInt32(dane[4]);
		efektywnosc = Convert.ToInt32(dane[5]);
		typ = dane[6];
		cecha = dane[7].Replace(".", " ");
		potencjal = Convert.ToInt32(dane[8]);
		dataRozpoczecia = Gra.abs.ZamienStringNaDate(dane[9]);
		dataZakonczenia = Gra.abs.ZamienStringNaDate(dane[10]);
		premiaOdczyt = Convert.ToInt32(dane[11]);
		premiaWartosc =Convert.ToInt32(dane[12]);
		premiaSzybkosc = Convert.ToInt32(dane[13]);
		// Parsed with the invariant culture to match the "R" invariant format used on save, so a
		// comma-decimal locale does not break the value.
		doswiadczenie = float.Parse (dane[14], CultureInfo.InvariantCulture.NumberFormat);
		// The hired flag is whatever token comes last; anything but "tak" counts as not hired.
		if (dane.Last() == "tak")
			zatrudniony = true;
		else
			zatrudniony = false;

		this.indeks = indeks;
		// Experience cap is 4 when noTime is 7, otherwise 6.
		if (noTime == 7)
			maxDoswiadczenie = 4;
		else
			maxDoswiadczenie = 6;
		// Example: bonuses 1, 1 and 0 with sumaWiedzy 10 give 2 * 10 / 5 = 4 with integer
		// division; with no bonuses, or with noTime 5, the value is just sumaWiedzy.
		if ((premiaOdczyt + premiaWartosc + premiaSzybkosc > 0) && (noTime != 5))
		{
			dokladnoscWartosc = (premiaOdczyt + premiaWartosc + premiaSzybkosc) * sumaWiedzy / 5;
		}
		else
		{
			dokladnoscWartosc = sumaWiedzy;
		}
	}

	/// <summary>
	/// Same parsing as the PlayerPrefs constructor, but the record is passed in, so nothing is read
	/// from storage.
	/// </summary>
	public PracownikDane(string danePracownika, int indeks)
	{
		// Rozdzielenie danych i rzutownie ich na poprawne zmienne
		string[] dane = danePracownika.Split (new char[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries);
		this.imie = dane[0].Replace(".", " ");
		this.wiedza = Convert.ToInt32(dane[1]);
		this.sumaWiedzy = Convert.ToInt32(dane[2]);
		this.noTime = Convert.ToInt32(dane[3]);
		this.dokladnosc = Convert.ToInt32(dane[4]);
		this.efektywnosc = Convert.ToInt32(dane[5]);
		this.typ = dane[6];
		this.cecha = dane[7].Replace(".", " ");
		this.potencjal = Convert.ToInt32(dane[8]);
		this.dataRozpoczecia = Gra.abs.ZamienStringNaDate(dane[9]);
		this.dataZakonczenia = Gra.abs.ZamienStringNaDate(dane[10]);
		this.premiaOdczyt = Convert.ToInt32(dane[11]);
		this.premiaWartosc =Convert.ToInt32(dane[12]);
		this.premiaSzybkosc = Convert.ToInt32(dane[13]);
		this.doswiadczenie = float.Parse (dane[14], CultureInfo.InvariantCulture.NumberFormat);
		if (dane.Last() == "tak")
			this.zatrudniony = true;
		else
			this.zatrudniony = false;

		this.indeks = indeks;
		if (this.noTime == 7)
			this.maxDoswiadczenie = 4;
		else
			this.maxDoswiadczenie = 6;
		if ((premiaOdczyt + premiaWartosc + premiaSzybkosc > 0) && (noTime != 5))
		{
			dokladnoscWartosc = (premiaOdczyt + premiaWartosc + premiaSzybkosc) * sumaWiedzy / 5;
		}
		else
		{
			dokladnoscWartosc = sumaWiedzy;
		}
	}

	public PracownikDane(string imie, int wiedza, int sumaWiedzy, int noTime, int dokladnosc, int efektywnosc, string typ, int premiaOdczyt, int premiaWartosc, int premiaSzybkosc)
	{
		// Ustanowienie wartości danego pracownika
		this.imie = imie;
		this.wiedza = wiedza;
		this.sumaWiedzy = sumaWiedzy;
		this.noTime = noTime;
		this.dokladnosc = dokladnosc;
		this.efektywnosc = efektywnosc;
		this.typ = typ;
		this.premiaOdczyt = premiaOdczyt;
		this.premiaWartosc = premiaWartosc;
		this.premiaSzybkosc = premiaSzybkosc;
		// Dates, cecha, potencjal, indeks and zatrudniony are not assigned here and keep their
		// default values.
		if (this.noTime == 7)
			this.maxDoswiadczenie = 4;
		else
			this.maxDoswiadczenie = 6;
		// A new worker starts with experience 1 and dokladnoscWartosc equal to sumaWiedzy,
		// whatever the bonuses are.
		doswiadczenie = 1f;
		dokladnoscWartosc = this.sumaWiedzy;
	}

	//Funkcja zamienia nazwe stanowiska i jego id
	public void ZapiszStanowiskoIZmiane(string nazwaStanowiska, int zmiana)
	{
		// cecha and potencjal hold the position name and shift, so these values persist through
		// the same record fields.
		cecha = nazwaStanowiska;
		potencjal = zmiana;
	}

	//Zapisuje dane Pracownika do PlayerPrefs
	public void ZapiszPracownikaDoPlayerPrefs()
	{
		//Tworzenie ciagu znakowego z danych danego pracownika
		string danePracownika = this.imie.Replace(" ",".") + " " + this.wiedza + " " + this.sumaWiedzy + " " + this.noTime + " " + this.dokladnosc + " " + this.efektywnosc + " " + this.typ + " " + this.cecha.Replace(" ",".") + " " + this.potencjal + " " + Gra.abs.ZamienDateNaString(this.dataRozpoczecia) + " " + Gra.abs.ZamienDateNaString(this.dataZakonczenia) + " " + this.premiaOdczyt + " " + this.premiaWartosc + " " + this.premiaSzybkosc + " " + this.doswiadczenie.ToString("R", CultureInfo.InvariantCulture) + " ";
		// The hired flag is appended last, after a trailing space, which is why the loaders read
		// it with Last().
		if (this.zatrudniony == true)
			danePracownika += "tak";
		else
			danePracownika += "nie";
		//Zapis danych pracownika
		PlayerPrefs.SetString("Pracownik " + this.indeks.ToString() + " danePracownika", danePracownika);
		//Zapis playerprefs
		PlayerPrefsManager.Save();
		// Recomputed with the same rule as the loading constructors, so the in-memory value
		// matches what a reload of this record would produce.
		if ((premiaOdczyt + premiaWartosc + premiaSzybkosc > 0) && (noTime != 5))
		{
			dokladnoscWartosc = (premiaOdczyt + premiaWartosc + premiaSzybkosc) * sumaWiedzy / 5;
		}
		else
		{
			dokladnoscWartosc = sumaWiedzy;
		}
	}
}
