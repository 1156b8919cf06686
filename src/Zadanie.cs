using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Zadanie : MonoBehaviour
{
 public Text A,B,AB,BB,AAB;
 public ZadanieDane BAB;
 public Button ABB;
 public Text BBB;
public Image AAAB;
public Text BAAB;
public ParkingCar ABAB;

 public void WyswietlZadanie(ZadanieDane z, bool aktualne)
 {
  A.text=z.iloscSamochodow.ToString();
  B.text=z.typ;
  // z.czas is in hours: 1.5 becomes 90 minutes and shows as "1:30h"; minutes are not zero-padded,
  // so 1.05 shows "1:3h".
  TimeSpan t = new TimeSpan(0, 0, Convert.ToInt32(z.czas * 60), 0);

  AB.text = Tlumaczenia.instancja.Tlumaczenie("Czas:")+" [ "+t.Hours+":"+t.Minutes+"h ]";
  BB.text = Gra.abs.Cena((float)z.iloscPieniedzyNagroda);
  AAB.text=Zadania.B.DodajIloscFanow(Zadania.B.IloscFanowUlepszenie(z.iloscFanowNagroda)).ToString();
  BAB=z;

  int k=ABAB.TypSamochodu(z.typ);
  AAAB.sprite=ABAB.carSprites[k].tablica[1];

  if(z.iloscKrysztalow!=0)
  {
   BAAB.text=z.iloscKrysztalow+"";
   BAAB.gameObject.SetActive(true);
  }else{BAAB.text=string.Empty;BAAB.gameObject.SetActive(false);}

  if(aktualne)BBB.text=Tlumaczenia.instancja.Tlumaczenie("Przyjmij");
 }

 public void PrzyjmijZadanie()
 {
  Zadania.B.ABB=BAB.numer;
  PlayerPrefs.SetInt("przyjeteZadanie",BAB.numer);
  // The deadline counts z.czas hours from now in UTC, matching the duration shown on the card.
  PlayerPrefs.SetString("dataKoncaZadania",Gra.abs.ZamienDateNaString(DateTime.UtcNow.AddHours(BAB.czas)));
  Zadania.B.ZapiszObecnieWyswietlaneOkno("zadanieWybrane");
  Zadania.B.WlaczZadania(true);
  // The produced-car count restarts for the new task both in memory and in saved prefs.
  Zadania.B.ABAAB = 0;
  PlayerPrefs.SetInt("iloscWyprodukowanychSamochodow",0);
  // Flushes all prefs so the accepted task survives a crash.
  PlayerPrefs.Save();
 }
}
