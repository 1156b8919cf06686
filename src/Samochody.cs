/*
 * Runs a car window with two tabs, production and parking, where each tab switch swaps which panel
 * is active and which tab button can be clicked. The window is shown and hidden through
 * CanvasGroup alpha and raycast blocking, and camera control is switched off while it is open.
 * Start fills every entry of samochody from a packed number table and four parallel lists matched
 * by position, then publishes the component in instancja. The timed calls at the end of Start
 * build the parking view once, then return to the production tab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Samochody : MonoBehaviour
{
    public Button przyciskProdukcja, przyciskParking;
    public GameObject oknoProdukcji, oknoParkingu;
    public CanvasGroup oknoSamochodow;
    public List<Samochod> samochody;
    public List<SamochodNaParkingu> samochodyNaParkingu;
    /// <summary>
    /// Assigned only at the end of Start, after the car data has been filled.
    /// </summary>
    public static Samochody instancja;
    public Text naglowek;
    public Samochod wybranySamochod;
    [HideInInspector]
    public Subassembly podzespol;

    /// <summary>
    /// Hides the window without deactivating its GameObject, so the panels keep their state, then
    /// gives camera control back.
    /// </summary>
    public void ZamknijSamochody()
    {
        this.oknoSamochodow.alpha = 0.0f;
        this.oknoSamochodow.blocksRaycasts = false;
        Gra.abs.WczytajKomponentDlaWszystkichChild(this.oknoSamochodow.gameObject);
        ZmianyUstawienKamery.A.AktywnaKamera = true;
    }

    public void Produkcja() => this.WyswietlProdukcje();

    /// <summary>
    /// Always opens on the production tab. The coroutine animates the window's second child, so the
    /// window needs at least two children.
    /// </summary>
    public void WlaczSamochody()
    {
        Samouczek.Instance.WlaczOpisZakladki(3);
        this.Produkcja();
        this.oknoSamochodow.alpha = 1f;
        this.oknoSamochodow.blocksRaycasts = true;
        Gra.abs.WczytajKomponentDlaWszystkichChild(this.oknoSamochodow.gameObject);
        ZmianyUstawienKamery.A.AktywnaKamera = false;
        this.StartCoroutine(AnimacjaOkien.B.Okno(this.oknoSamochodow.gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

    /// <summary>
    /// The button of the tab being shown is disabled, so at most one of the two tab buttons is
    /// interactable.
    /// </summary>
    private void WyswietlProdukcje()
    {
        this.przyciskProdukcja.interactable = false;
        this.przyciskParking.interactable = true;
        this.oknoProdukcji.SetActive(true);
        this.oknoParkingu.SetActive(false);
    }

    private void Start()
    {
        // Read in groups of seven tokens, and the first token of each group is a 1-based index
        // into samochody. For example, the group "1 20 1 1 1 1 1" writes 20 into
        // samochody[0].BBAAAB and the five 1s into BABB[0] through BABB[4].
        string str1 = "1 20 1 1 1 1 1 2 30 2 2 1 2 2 3 40 2 3 2 3 3 4 50 4 4 2 4 4 5 60 5 5 3 6 5 6 80 7 7 5 8 7 7 100 10 10 6 10 10 8 120 12 13 8 12 13 9 140 15 15 10 16 16 10 160 19 18 13 17 20 11 180 23 22 15 22 25 12 200 29 26 19 27 30 13 220 35 33 22 33 32 14 240 41 39 25 38 39 15 260 45 44 30 45 47 16 290 55 54 37 57 54";
        List<string> list = new List<string>()
        {
            "Compact",
            "Sedan",
            "Hatchback",
            "Minivan",
            "Coupe",
            "Kombi",
            "Kabriolet",
            "Suv",
            "Limuzyna",
            "Terenowy",
            "Van",
            "Auto dostawcze",
            "Ciężarówka",
            "Pick-up",
            "Duże coupe",
            "Wywrotka"
        };
        string[] strArray = str1.Split(new char[1]
        {
            ' '
        }, StringSplitOptions.RemoveEmptyEntries);
        // These three lists and the name list above are parallel and have sixteen entries each.
        // The second loop indexes them up to samochody.Count, so samochody must not hold more than
        // sixteen cars.
        List<float> numList1 = new List<float>()
        {
            0.0f,
            0.5f,
            2f,
            3.5f,
            5f,
            8f,
            11f,
            14f,
            17f,
            20f,
            24f,
            28f,
            32f,
            36f,
            40f,
            48f
        };
        List<int> intList = new List<int>()
        {
            0,
            0,
            0,
            1,
            1,
            2,
            2,
            3,
            3,
            4,
            5,
            6,
            7,
            8,
            9,
            10
        };
        List<float> numList2 = new List<float>()
        {
            0.0f,
            0.3f,
            1.2f,
            4.5f,
            19.2f,
            48.4f,
            76.8f,
            153.6f,
            307.2f,
            614f,
            922f,
            1382f,
            2074f,
            3110f,
            4666f,
            6998f
        };
        // The token count must be a multiple of seven, or index + 6 runs past the array. Each BABB
        // must hold at least five elements.
        for (int index = 0; index < strArray.Length; index += 7)
        {
            this.samochody[Convert.ToInt32(strArray[index]) - 1].BBAAAB = Convert.ToInt32(strArray[index + 1]);
            this.samochody[Convert.ToInt32(strArray[index]) - 1].BABB[0] = Convert.ToInt32(strArray[index + 2]);
            this.samochody[Convert.ToInt32(strArray[index]) - 1].BABB[1] = Convert.ToInt32(strArray[index + 3]);
            this.samochody[Convert.ToInt32(strArray[index]) - 1].BABB[2] = Convert.ToInt32(strArray[index + 4]);
            this.samochody[Convert.ToInt32(strArray[index]) - 1].BABB[3] = Convert.ToInt32(strArray[index + 5]);
            this.samochody[Convert.ToInt32(strArray[index]) - 1].BABB[4] = Convert.ToInt32(strArray[index + 6]);
        }
        for (int index = 0; index < this.samochody.Count; ++index)
        {
            this.samochody[index].BBB = list[index];
            this.samochody[index].AAAAB = numList1[index];
            this.samochody[index].ABBAAB = intList[index];
            // Scaled by a million into a long. Convert.ToInt64 rounds rather than truncates, so
            // 0.3f becomes 300000 even though the float is slightly above 0.3.
            this.samochody[index].BAAAB = Convert.ToInt64((double) numList2[index] * 1000000.0);
        }
        Samochody.instancja = this;
        // The methods are invoked by name, so renaming Parking or Produkcja breaks these calls
        // without a compile error.
        this.Invoke("Parking", 1f);
        this.Invoke("Produkcja", 2f);
    }

    public void Parking()
    {
        this.przyciskProdukcja.interactable = true;
        this.przyciskParking.interactable = false;
        this.oknoProdukcji.SetActive(false);
        this.oknoParkingu.SetActive(true);
        int num = 0;
        // Each slot refreshes itself, and its ile count is added to the occupied total.
        foreach (SamochodNaParkingu samochodNaParkingu in this.samochodyNaParkingu)
        {
            samochodNaParkingu.WlaczParking();
            num += samochodNaParkingu.ile;
        }
        // The header shows the sum of ile over all slots against Singleton<Parking>.Instance.NumberOfParkingSpots(), for example
        // "Parking (3/10)".
        this.naglowek.text = Tlumaczenia.instancja.Tlumaczenie("Parking", null) + " (" + num.ToString() + "/" + global::Singleton<Parking>.Instance.NumberOfParkingSpots().ToString() + ")";
    }
}
