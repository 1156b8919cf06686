/*
 * Fetches this upgrade's level from a server and turns it into a price. The coroutine stores the
 * reply in AB, then calls Cena, which sets BB from A and AB.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UlepszenieSpolkiDane : MonoBehaviour
{
    public string A;
    public string B;
    public int BB;
    
    public int AB = 1;

    public void Cena()
    {
		// These four upgrades cost their level, so AB 3 gives BB 3.
		if (A=="Tańsze surowce" || A=="Szybsza sprzedaż" || A=="Precyzyjność maszyn" || A=="Lepsze agencje pracy")
		{
               BB = AB;
            return;
        };
		// Costs two above the level: level 3 gives 5.
		if (A=="Droższa sprzedaż" ) { BB = AB + 2;
            return;
        };
		if (A=="Powiększenie spółki" || A=="Więcej fanów" ) { BB = 1;
            return;
        };
		if (A=="Szybsza produkcja" ) { BB = 2;
            return;
        };
		 // Any unlisted name also costs its level.
		 BB = AB;
    }
    
    public void PobierzPoziomUlepszenia()
    {
        StartCoroutine(PobierzPoziomUlepszeniaWWW());
    }
    
    IEnumerator PobierzPoziomUlepszeniaWWW()
    {
        // Both values are escaped as UTF-8 so Polish letters and spaces survive.
        string adres = Gra.abs.BBBAB + "PobierzUlepszenie.php?" +
            "spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8) +
            "&" + "ulepszenie=" + WWW.EscapeURL(A, System.Text.Encoding.UTF8);
        
        WWW URL = new WWW(adres);
        yield return URL;

        try {
            AB = System.Convert.ToInt32(URL.text);
        } catch {
            // A reply that is not a number resets the level to 1.
            AB = 1;
        };

        // Runs only after the reply, so BB uses the fetched level.
        Cena();
    }
}
