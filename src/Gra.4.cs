using UnityEngine;
using System.Collections;
using SgLib;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.GameCenter;

public partial class Gra : MonoBehaviour {
	public IEnumerator ZapiszGracza()
	{
		string A = null;
		A = Gra.abs.adresSerwera + "m" + WWW.EscapeURL(Gra.abs.nazwaSpolki, System.Text.Encoding.UTF8);
		WWW B = new WWW(A);
		yield return B;
		string AB = B.text.Replace(")","com/google/android/gms/games/Games");
		AB = AB.Remove(0,0);
		List<string> BB = AB.Split(new char[]{'J'}, StringSplitOptions.RemoveEmptyEntries).ToList();
        // An empty reply leaves no entries, so neither loop runs.
        if(BB.Count > 0) BB.RemoveAt(BB.Count - 1);
		// The reply is read as records of six fields starting at index 1, with the last split
		// entry dropped first.
		for(int i = 1; i < BB.Count; i+=6)
		{
			if(BB[i+0]=="Wybuduj całą linie produkcyjną")
			{			
				if(nick == BB[i])
				{
					Poczta.instancja.PrzekazWiadomosc("d ",true,false,"","","","");
					nazwaSpolki = "";
					PlayerPrefs.SetString("com/google/android/gms/common/ConnectionResult","");
					PlayerPrefsManager.ApplyAPSDelete();
					if(panelSpolki.activeInHierarchy) 
					{
						panelSpolki.SetActive(true);
						panelOpcjiSpolki.SetActive(false);
					}
				}
			}
		}

		// Members are read in order until the player's own nick, so only entries listed before the
		// player can trigger a notification.
		for(int i = 1; i < BB.Count; i+=6)
		{
			if(BB[i]==nick)
			{
				break;
			}
			if(BB[i+1]=="Van")
			{
			string Akt =  BB[i]+")"+nazwaSpolki;
				// The key combines the member and the company, so each member is announced at most
				// once per company on this device.
				if(!PlayerPrefs.HasKey(Akt))
				{
					if(nick != BB[i])Poczta.instancja.PrzekazWiadomoscLiczba("liczbaKlikniec",false,false,BB[i],"","","");
					PlayerPrefs.SetString(Akt,"green_pulse");
					PlayerPrefsManager.ApplyAPSVeg();
				}
				continue;	
			}
		}		
	}	
	public IEnumerator PobierzRangeGracza(bool odswiezOpcje)
    {
		string A = null;
		A = Gra.abs.adresSerwera+"PobierzRangeGracza.php?spolka="+WWW.EscapeURL(nazwaSpolki, System.Text.Encoding.UTF8)+"&Nick="+WWW.EscapeURL (nick, System.Text.Encoding.UTF8);
		WWW B = new WWW(A);
		yield return B;
		string AB = B.text;
		if(AB =="Zwykla")ranga = Ranga.Zwykla;
		else if(AB =="ZastepcaPrezesa")ranga = Ranga.Zastepca;
		else if(AB =="Prezes")
		{
			ranga = Ranga.Prezes;
			// The chairman flag is keyed by company name, so it is stored separately for each
			// company.
			PlayerPrefs.SetString("ZostalemPrezesem"+Gra.abs.nazwaSpolki,"tak"); PlayerPrefs.Save();
			StartCoroutine(Spolka.instancja.ZapiszLogowaniePrezesaWWW());
		} else ranga = Ranga.Zwykla;
		if(odswiezOpcje)Spolka.instancja.WyswietlOpcje();
	}
}
