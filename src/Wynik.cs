/*
 * A plain record of a string, an int and a DateTime (nazwaGracza, liczbaZarobionychPunktow, data),
 * all set by the constructor.
 */
using System;

public class Wynik
{
	public string nazwaGracza;
	public int liczbaZarobionychPunktow;
	public DateTime data;

	public Wynik(string nazwaGracza, int liczbaZarobionychPunktow, DateTime data)
	{
		this.nazwaGracza = nazwaGracza;
		this.liczbaZarobionychPunktow = liczbaZarobionychPunktow;
		this.data = data;
	}
}
