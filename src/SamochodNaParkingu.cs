/*
 * Shows one car's row on the parking screen and lets the player switch its price promotion on and
 * off. WlaczParking fills the row: the car's name, how many parked cars share its BBB value, its
 * price, and the promotion state. The promotion state is saved in PlayerPrefs under BBB plus
 * "-Obniżona cena". ObnizCene flips that saved value and refreshes the same widgets.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Serialization;

public class SamochodNaParkingu : MonoBehaviour {

    [HideInInspector]
    public Samochod samochod;

    public int ile;

    public Text idPojazdu;

    public TextMeshProUGUI cena;

    public Text liczbaPojazdow;

    public Text napis_1;

    /// <summary>
    /// Unity colours take channels from 0 to 1, so 234/255 ≈ 0.918. This colour marks the price
    /// when there is no promotion.
    /// </summary>
    private Color Zolty = new Color(234f / 255f, 133f / 255f, 0f);

    void Start() {


        // Links the car back to this row. samochod must be assigned before Start runs, or this
        // line throws.
        samochod.BAAAAB = this;
       
    }

    public void WlaczParking() {
        idPojazdu.text = Tlumaczenia.instancja.NazwaSamochodu(samochod.BBB);


        ile = 0;
        // Counts the entries whose nazwaPojazdu matches, so three matches show 3 and an empty list
        // shows 0.
        foreach (ParkingCar ns in Singleton<Parking>.Instance.parkingCars) {

            if (ns.nazwaPojazdu == samochod.BBB) {

                ile++;

            }

        }

        liczbaPojazdow.text = ile.ToString();

        
        // A missing key reads as "nie", so a car that was never promoted shows the yellow,
        // unpromoted state.
        string s = PlayerPrefs.GetString(samochod.BBB + "-Obniżona cena", "nie");
        cena.text = Tlumaczenia.instancja.Tlumaczenie("Cena sprzedaży:", null) + " <b>" + samochod.Cena() + "</b> " + Gra.abs.AABAB;

        if (s == "nie") {
            this.samochod.ABAAAB = false;
            napis_1.text = Tlumaczenia.instancja.Tlumaczenie("Obniż cenę o 20% i przyśpiesz sprzedaż o 20%", null);
            cena.color = Zolty;
        }
        else {
            this.samochod.ABAAAB = true;
            napis_1.text = Tlumaczenia.instancja.Tlumaczenie("Przerwij promocję", null);
            cena.color = Color.red;
        }
    }

    public void ObnizCene() {
        string s = PlayerPrefs.GetString(samochod.BBB + "-Obniżona cena", "nie");

        // Only "tak" turns the promotion off. Any other stored value turns it on.
        if (s == "tak") {
            this.samochod.ABAAAB = false;
            napis_1.text = Tlumaczenia.instancja.Tlumaczenie("Obniż cenę o 20% i przyśpiesz sprzedaż o 20%", null);
            PlayerPrefs.SetString(samochod.BBB + "-Obniżona cena", "nie");
            PlayerPrefsManager.Save();
            cena.color = Zolty;
            samochod.ZmienStatystyki();
        }else {
            this.samochod.ABAAAB = true;
            napis_1.text = Tlumaczenia.instancja.Tlumaczenie("Przerwij promocję", null);
            PlayerPrefs.SetString(samochod.BBB + "-Obniżona cena", "tak");
            PlayerPrefsManager.Save();
            cena.color = Color.red;
            samochod.ZmienStatystyki();
        }

        // The price text is rebuilt after ZmienStatystyki, so it reflects the new promotion state.
        cena.text = Tlumaczenia.instancja.Tlumaczenie("Cena sprzedaży:", null) + " <b>" + samochod.Cena() + "</b> " + Gra.abs.AABAB;

    }
}
