/*
 * Puts a message in the Mailbox singleton. If asked, it first runs the text and the four extra
 * strings through Tlumaczenia.
 */
using System.Collections.Generic;

public class Poczta
{
	public static Poczta instancja = new Poczta();

	public void DodajWiadomosc(string tresc, bool przetlumacz = false, bool flaga = false, string A = "", string B = "", string AB = "", string BB = "")
	{
		if (przetlumacz)
		{
			tresc = Tlumaczenia.instancja.Tlumaczenie(tresc, new List<string> { A, B, AB, BB });
		}
		Singleton<Mailbox>.Instance.AddMessage(tresc);
	}
}
