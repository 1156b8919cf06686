/// <summary>
/// Holds one task's settings (car count, type, money, fan and crystal rewards, time) and stores
/// them in Unity PlayerPrefs under keys of the form "Zadanie N &lt;field&gt;". One constructor
/// builds a task from given values, and the other reads slot N back. ZapiszZadanieDoPlayerPrefs
/// picks a slot from the stored "numerZadania" counter, writes the fields, saves, and assigns the
/// slot number to Zadania.B.A.
/// </summary>
public class ZadanieDane {
    public int iloscSamochodow;
    public string typ;
    public int iloscPieniedzyNagroda;
    public int iloscFanowNagroda;
    public float czas;
    /// <summary>
    /// Set only by the loading constructor; the saving method neither reads nor updates it.
    /// </summary>
    public int numer;
    public int iloscKrysztalow;
    public void ZapiszZadanieDoPlayerPrefs(bool pierwszeZadanie = false) {
        // A missing counter reads as 0, so the first ordinary save goes to slot 1.
        int numerZadania = UnityEngine.PlayerPrefs.GetInt("numerZadania", 0) + 1;
        if (!pierwszeZadanie) {
            UnityEngine.PlayerPrefs.SetInt("numerZadania", numerZadania);
        } else {
            // The first task is always written to slot 1, while the counter jumps to 3, so the
            // next ordinary save lands in slot 4.
            numerZadania = 1;
            UnityEngine.PlayerPrefs.SetInt("numerZadania", 3);
        }
        UnityEngine.PlayerPrefs.SetInt("Zadanie " + numerZadania.ToString() + " iloscSamochodow", this.iloscSamochodow);
        UnityEngine.PlayerPrefs.SetString("Zadanie " + numerZadania.ToString() + " typ", this.typ);
        UnityEngine.PlayerPrefs.SetInt("Zadanie " + numerZadania.ToString() + " iloscPieniedzyNagroda", this.iloscPieniedzyNagroda);
        UnityEngine.PlayerPrefs.SetInt("Zadanie " + numerZadania.ToString() + " iloscFanowNagroda", this.iloscFanowNagroda);
        UnityEngine.PlayerPrefs.SetFloat("Zadanie " + numerZadania.ToString() + " czas", this.czas);
        UnityEngine.PlayerPrefs.SetInt("Zadanie " + numerZadania.ToString() + " iloscKrysztalow", this.iloscKrysztalow);
        PlayerPrefsManager.Save();
        Zadania.B.A = numerZadania;
    }
    public ZadanieDane(int iloscSamochodow, string typ, int iloscPieniedzyNagroda, int iloscFanowNagroda, float czas, int iloscKrysztalow) {
        this.iloscSamochodow = iloscSamochodow;
        this.typ = typ;
        this.iloscPieniedzyNagroda = iloscPieniedzyNagroda;
        this.iloscFanowNagroda = iloscFanowNagroda;
        this.czas = czas;
        this.iloscKrysztalow = iloscKrysztalow;
    }
    /// <summary>
    /// Keys that were never saved read back as 0, 0f or an empty string.
    /// </summary>
    public ZadanieDane(int numer) {
        this.iloscSamochodow = UnityEngine.PlayerPrefs.GetInt("Zadanie " + numer.ToString() + " iloscSamochodow");
        this.typ = UnityEngine.PlayerPrefs.GetString("Zadanie " + numer.ToString() + " typ");
        this.iloscPieniedzyNagroda = UnityEngine.PlayerPrefs.GetInt("Zadanie " + numer.ToString() + " iloscPieniedzyNagroda");
        this.iloscFanowNagroda = UnityEngine.PlayerPrefs.GetInt("Zadanie " + numer.ToString() + " iloscFanowNagroda");
        this.czas = UnityEngine.PlayerPrefs.GetFloat("Zadanie " + numer.ToString() + " czas");
        this.iloscKrysztalow = UnityEngine.PlayerPrefs.GetInt("Zadanie " + numer.ToString() + " iloscKrysztalow");
        this.numer = numer;
    }
}
