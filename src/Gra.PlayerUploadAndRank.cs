/*
 * Two coroutines request a URL built on Gra.abs.BBBAB and update local state from the text reply.
 * ZapiszGracza splits the reply into six-field records, which can clear AAB, hide two objects and
 * set PlayerPrefs keys. PobierzRangeGracza maps the reply to a Ranga value stored in ABBB.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class Gra : MonoBehaviour {
	public IEnumerator ZapiszGracza()
	{
		string A = null;
		A = Gra.abs.BBBAB + "m" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
		WWW B = new WWW(A);
		yield return B;
		string AB = B.text.Replace(")","com/google/android/gms/games/Games");
		AB = AB.Remove(0,0);
		List<string> BB = AB.Split(new char[]{'J'}, StringSplitOptions.RemoveEmptyEntries).ToList();
        // The last piece is dropped before the records are read.
        if(BB.Count > 0) BB.RemoveAt(BB.Count - 1);
		// Records start at index 1 and repeat every six entries; with a count of 13, i takes the
		// values 1 and 7.
		for(int i = 1; i < BB.Count; i+=6)
		{
			if(BB[i+0]=="Wybuduj całą linie produkcyjną")
			{			
				if(abt == BB[i])
				{
					Poczta.instancja.DodajWiadomosc("d ",true,false,"","","","");
					AAB = "";
					PlayerPrefs.SetString("com/google/android/gms/common/ConnectionResult","");
					PlayerPrefsManager.Save();
					if(AAAAB.activeInHierarchy) 
					{
						AAAAB.SetActive(false);
						BBBB.SetActive(false);
					}
				}
			}
		}

		// Only records that come before the first one whose field equals abt are handled.
		for(int i = 1; i < BB.Count; i+=6)
		{
			if(BB[i]==abt)
			{
				break;
			}
			if(BB[i+1]=="Van")
			{
			string Akt =  BB[i]+")"+AAB;
				// The key joins the record field with AAB, so each pair is stored and announced
				// once.
				if(!PlayerPrefs.HasKey(Akt))
				{
					if(abt != BB[i])Poczta.instancja.DodajWiadomosc("liczbaKlikniec",false,false,BB[i],"","","");
					PlayerPrefs.SetString(Akt,"green_pulse");
					PlayerPrefsManager.Save();
				}
				continue;	
			}
		}		
	}	
	public IEnumerator PobierzRangeGracza(bool odswiezOpcje)
    {
		string A = null;
		A = Gra.abs.BBBAB+"PobierzRangeGracza.php?spolka="+WWW.EscapeURL(AAB, System.Text.Encoding.UTF8)+"&Nick="+WWW.EscapeURL (abt, System.Text.Encoding.UTF8);
		WWW B = new WWW(A);
		yield return B;
		string AB = B.text;
		// Any reply that is not recognized falls back to Zwykla.
		if(AB =="Zwykla")ABBB = Ranga.Zwykla;
		else if(AB =="ZastepcaPrezesa")ABBB = Ranga.ZastepcaPrezesa;
		else if(AB =="Prezes")
		{
			ABBB = Ranga.Prezes;
			// Only the Prezes reply sets a flag and starts another coroutine.
			PlayerPrefs.SetString("ZostalemPrezesem"+Gra.abs.AAB,"tak"); PlayerPrefs.Save();
			StartCoroutine(Spolka.instancja.ZapiszLogowaniePrezesaWWW());
		} else ABBB = Ranga.Zwykla;
		if(odswiezOpcje)Spolka.instancja.WyswietlOpcje();
	}
}
