/*
 * Gets term translations from I2 Localization and fills numbered placeholders in them. One static
 * instance is shared.
 */
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

public class Tlumaczenia
{
	public static Tlumaczenia instancja = new Tlumaczenia();

	public string Tlumaczenie(string tekst, List<string> wartosci = null)
	{
		string wynik = LocalizationManager.GetTermTranslation(tekst);
		if (wartosci != null)
		{
			for (int i = 0; i < wartosci.Count; i++)
			{
				// Placeholders count from one: /1/ takes wartosci[0] and /2/ takes wartosci[1],
				// and every occurrence of each is replaced.
				wynik = wynik.Replace("/" + (i + 1) + "/", wartosci[i]);
			}
		}
		return wynik;
	}

	public IEnumerator BBAB()
	{
		LocalizationManager.CurrentLanguage = LocalizationManager.CurrentLanguage;
		yield break;
	}

	public string NazwaSamochodu(string typ)
	{
		return Tlumaczenie(typ);
	}
}
