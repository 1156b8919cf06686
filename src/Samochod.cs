/*
 * Runs one car entry in the game's car list: its research state, material needs, sale price range,
 * build time and whether it is the car in production. The state is loaded from and saved to
 * PlayerPrefs under the car's key BBB, and one of four panels is shown for it. Start schedules the
 * setup with Invoke: PoUlamkuSekundy at 0.1 s loads the state and stats, CzasBudowy at 1 s
 * recomputes build time, and ZmienAligment at 1.5 s fixes text alignment. Update then unlocks the
 * car, counts down research and enables buttons each frame. ZmienStatystyki derives the material
 * counts, and both prices and the build time are computed from them.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using States;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class Samochod : MonoBehaviour
{
    //dane dotyczące samochodu:
    public int ady;
    /// <summary>
    /// Four panels, of which ZmienStan keeps exactly one active: adz for Odkryty, AB for Badany, BB
    /// for NieOdkryty and AAB for any other state.
    /// </summary>
    public GameObject adz, AB, BB, AAB;
    /// <summary>
    /// When true, PoUlamkuSekundy sets the car to Odkryty whatever state is saved.
    /// </summary>
    public bool BAB;//proste dane - czy jest to samochód kupowany za sztuczne pieniądze, czy zdobywany w trakcie rozgrywki
    public StanSamochodu ABB;//stan samochodu - niebadany/badany
    public string BBB;
    public Text AAAB;
    public int BAAB;//domyślna minimalna cena samochodu
    public int ABAB;//maksymalna cena samochodu po wszelkich dopracowaniach
    public TextMeshProUGUI BBAB;
    public List<string> AABB;
    /// <summary>
    /// Base material counts, one per material; ProdukujInvoke and PoUlamkuSekundy hand them out one
    /// per Stand, so BABB needs at least as many entries as there are stands.
    /// </summary>
    public List<int> BABB;
    /// <summary>
    /// Rebuilt by ZmienStatystyki from BABB; entry i is read by A as the count of raw material i +
    /// 1.
    /// </summary>
    public List<int> ABBB;//Lista zawierająca indexy materiałów i ich ilość (ile aktualnie wytwarzania pojazd potrzebuje porszczególnych materiałów)
    //używane w trakcie rozgrywki
    public GameObject BBBB;
    public float AAAAB;//czas badania samochodu
    public long BAAAB;//koszt badania
    public TextMeshProUGUI ABAAB;
    public Text BBAAB;
    public Slider AABAB;
    public Text BABAB;
    /// <summary>
    /// End time of the current research, saved as a string under BBB + "-KoniecBadania".
    /// </summary>
    DateTime ABBAB;
    public UnityEngine.UI.Button BBBAB;
    public Text AAABB;
    public UnityEngine.UI.Button BAABB;
    /// <summary>
    /// Upgrade levels read in Start; each defaults to 1, and level 1 leaves the price, material and
    /// time formulas unchanged.
    /// </summary>
    public int ABABB, BBABB, AABBB, BABBB;
    public Text ABBBB;
    public float BBBBB, AAAAAB;//czas budowy samochodu & domyślna wartość
    public SamochodNaParkingu BAAAAB;
    /// <summary>
    /// When true, CountMinPrice and CountMaxPrice both scale their result by 0.8.
    /// </summary>
    public bool ABAAAB;
    /// <summary>
    /// Base value for build time (BBAAAB / 4 minutes) and for the production taps set on each
    /// Stand.
    /// </summary>
    public int BBAAAB;
    public GameObject AABAAB, BABAAB;
    /// <summary>
    /// Requirement value; Update unlocks the car once Gra.abs.ABAB reaches it.
    /// </summary>
    public int ABBAAB;
    public Text BBBAAB;
    Button AAABAB;
    Image BAABAB;
    public List<Sprite> ABABAB;
    public Stand BBABAB;

    public void DodajGodziny()
    {
        // Moves the end time earlier by half the full research span; e.g. AAAAB = 4 with a
        // multiplier of 1 brings the end 2 hours closer, and the new end is saved at once.
        ABBAB = ABBAB.AddHours(-1 * (AAAAB * PanelLiczniki.BAB.BBAB / 2f));
        PlayerPrefs.SetString(BBB + "-KoniecBadania", Gra.abs.ZamienDateNaString(ABBAB));
        PlayerPrefsManager.Save();
    }

    void Start()
    {
        AAABAB = BB.transform.GetChild(3).GetComponent<Button>();
        Invoke("PoUlamkuSekundy", 0.1f);
        ABABB = PlayerPrefs.GetInt(BBB + "-Zmniejszenie kosztu produkcji", 1);
        BBABB = PlayerPrefs.GetInt(BBB + "-Wartość samochodu poziom", 1);
        AABBB = PlayerPrefs.GetInt(BBB + "-Dopracowanie projektu poziom", 1);
        BABBB = PlayerPrefs.GetInt(BBB + "-Czas budowy samochodu poziom", 1);
        Invoke("CzasBudowy", 1);

        GameObject go = gameObject.transform.GetChild(0).GetChild(3).gameObject;
        // Sprites go to the odd children only: children 1, 3 and 5 receive ABABAB[0], [1] and [2],
        // so ABABAB needs one sprite per odd child.
        for (int i = 1; i < go.transform.childCount; i += 2)
        {
            Image po = go.transform.GetChild(i).GetComponent<Image>();
            po.sprite = ABABAB[i / 2];
            po.preserveAspect = true;
        }

        Invoke("ZmienAligment", 1.5f);

        BAABAB = adz.transform.GetChild(0).GetChild(0).GetComponent<Image>();
    }

    /// <summary>
    /// Sums the counts in A.ABBB; e.g. [1] gives false and [1, 1] or [2] gives true.
    /// </summary>
    public bool IstniejaCoNajmniejDwaMaterialy(Samochod A)
    {
        int I = 0;
        foreach (int c in A.ABBB)
        {
            I += c;
        }
        if (I >= 2) return true;
        else return false;
    }

    public bool BudowaTrwaZaKrotko(Samochod A)
    {
        if (A.BBBBB <= 1f) return true;
        return false;
    }

    void CzasBudowy()
    {
        // BBAAAB * 15 / 60 is BBAAAB / 4 minutes; e.g. 20 gives 5.0. The value is kept in AAAAAB
        // as the unreduced time that ZmienStatystyki reduces.
        BBBBB = BBAAAB * 3 * 5 / 60f;
        AAAAAB = BBBBB;
        ABBBB.text = Tlumaczenia.instancja.Tlumaczenie("Szacowany czas budowy:") + " " + BBBBB.ToString("0.0").Replace(".", ",") + "m";
        ZmienStatystyki();
        // ZmienStatystyki has already set the reduced time, so this call only redraws the label
        // with it.
        CzasBudowy(BBBBB);
    }

    public void ZmienStatystyki()//uwzględnienie ulepszeń w cenie i czasie produkcji samochodu
    {
        // BABB is reversed so the cost reduction is taken from the last material first; the second
        // Reverse below restores its order, so repeated calls give the same result.
        BABB.Reverse();
        int CZ = ABABB - 1;
        ABBB = new List<int>();
        foreach (int B in BABB)
        {
            ABBB.Add(B);
        }
        // Spends ABABB - 1 units starting at index 0. When an entry reaches zero it is removed and
        // the index is stepped back, so the next entry, which shifts into that slot, is used next.
        // Example: BABB [3, 2] with ABABB 4 reverses to [2, 3]; three units turn it into [2], so
        // the last material drops out.
        for (int B = 0; B < ABBB.Count; B++)
        {
            while (CZ > 0)
            {
                CZ--;
                ABBB[B]--;
                if (ABBB[B] == 0)//wyzeruj ilość podanego materiał, wtedy przejdź do następnego
                {
                    ABBB.RemoveAt(B);
                    B = B - 1; break;
                }
            }
        }
        // If every material was used up, one unit of a single material is kept.
        if (ABBB.Count == 0)//niezbędne minium
        {
            ABBB.Add(1);
        }
        BABB.Reverse();
        ABBB.Reverse();
        CountMinPrice();
        CountMaxPrice();
        // Each build-time level beyond 1 takes 5% off the unreduced time; e.g. 5.0 minutes at
        // level 3 gives 4.5.
        CzasBudowy((AAAAAB) - ((BABBB - 1) * (AAAAAB / 20)));
        BBAB.text = Tlumaczenia.instancja.Tlumaczenie("Cena sprzedaży:") + " <b>" + Cena() + "</b> " + Gra.abs.AABAB;

        Surowce();
    }

    void Surowce()
    {
        // Rows come in pairs of children of BBBB, text at 2i and icon at 2i + 1. Because trimming
        // removes materials from the end, rows from ABBB.Count onward are hidden.
        for (int i = 0; i < BABB.Count; i++)//w trakcie rozgrywki
        {
            Text ABB = BBBB.transform.GetChild(i * 2).GetComponent<Text>();
            Image BAB = BBBB.transform.GetChild((i * 2) + 1).GetComponent<Image>();
            if (i < ABBB.Count)
            {
                ABB.gameObject.SetActive(true);
                BAB.gameObject.SetActive(true);
                ABB.text = " " + ABBB[i].ToString() + "x ";
            }
            else
            {
                ABB.gameObject.SetActive(false);
                BAB.gameObject.SetActive(false);
            }
        }
    }

    public void CzasBudowy(float A)
    {
        if (BBBBB < 1) BBBBB = 1;
        BBBBB = A;
        // The time is written with one decimal and a comma separator, e.g. "4,5m".
        ABBBB.text = Tlumaczenia.instancja.Tlumaczenie("Szacowany czas budowy:") + " " + BBBBB.ToString("0.0").Replace(".", ",")+"m";
    }

    public string Cena()
    {
        return Gra.abs.Cena(BAAB) + " - " + Gra.abs.Cena(ABAB);
    }

    public void ShowActivityState(bool W)
    {
        AAABB.text = W ? Tlumaczenia.instancja.Tlumaczenie("Produkowany") : Tlumaczenia.instancja.Tlumaczenie("Produkuj");
        BAABB.interactable = !W;
        AABAAB.SetActive(W);
        BABAAB.SetActive(!W);
    }

    /// <summary>
    /// Raises the image's alpha by 0.1 per frame up to 1, then lowers it the same way to 0, giving
    /// a short flash.
    /// </summary>
    IEnumerator WlaczBlysk()
    {
        float B = 0;
        while (B < 1f)
        {
            BAABAB.color = new Color(1, 1, 1, B);
            yield return null;
            B += 0.1f;
        }
        float A = 1;
        while (A >= 0)
        {
            BAABAB.color = new Color(1, 1, 1, A);
            yield return null;
            A -= 0.1f;
        }
    }

    public void SkrocBadanie()
    {
        DodajGodziny();//tymczasowe rozwiązanie - demo
    }

    public void Wynajdz()
    {
        ABB = StanSamochodu.Badany;
        ZmienStan();
        // The end time is the counter's current time plus AAAAB hours times the panel's BBAB
        // multiplier. State and end time are saved before the cost BAAAB is charged.
        ABBAB = PanelLiczniki.BAB.ABAB.AddHours(AAAAB * PanelLiczniki.BAB.BBAB);//tymczasowe rozwiązanie - demo 
        PlayerPrefs.SetString(BBB, "Badany");
        PlayerPrefs.SetString(BBB + "-KoniecBadania", Gra.abs.ZamienDateNaString(ABBAB));
        PlayerPrefsManager.Save();
        long b = (long)(BAAAB);
        AnimacjaPlatnosci.Instance.WlaczAnimacje(Gra.abs.Cena(b), Color.red, true);
        Gra.abs.Pay(b, true);
    }

    public void CountMinPrice()
    {
        // Each design level beyond 1 adds 5% (integer division) to the material value A. The
        // factor 0.55 + 0.4 is 0.95, plus 0.05 per upgrade level. Example: A = 1000 at level 3
        // gives 1100, then 1045 with upgrade level 0 and Gra.abs.BBAB at 0.
        BAAB = A + (((AABBB) - 1) * (A / 20));
        //AABBB = dopracownanie projektu
        BAAB = Convert.ToInt32(((0.55f + 0.4f) * BAAB) + 0.05f * SpolkaUlepszenia.A.PobierzPoziomUlepszenia("Droższa sprzedaż samochodów") * BAAB);
        // Each unit of Gra.abs.BBAB adds 10% to the price.
        BAAB = Mathf.RoundToInt(BAAB * (1 + (0.1f * Gra.abs.BBAB)));
        if (ABAAAB)
        {
            double t = BAAB * 0.8;
            BAAB = Convert.ToInt32(t);
        }
    }

    public int A
    {
        get
        {
            // Example: ABBB [2, 1] with material prices 10 and 30 gives 50, doubled to 100, before
            // FactoryBuyer adjusts it.
            int suma = 0;
            for (int i = 1; i <= 5 && i <= ABBB.Count; i++)
            {
                // Entries 0 to 4 of ABBB are paired with raw materials 1 to 5. Materials missing
                // from ABBB add nothing.
                int A = ABBB[i - 1];//aktualna wartość produkcji dla danego surowca
                int C = Singleton<Storehouse>.Instance.GetRawMaterial(i).GetPrice();//cena surowca
                suma += C * A;
            }
            suma = (int)(suma * 2);
            return FactoryBuyer.Instance.ObliczWzrostWartosciPojazdow(suma);
        }
    }

    public int B
    {
        get { return Convert.ToInt32(A * 2); }
    }

    public void CountMaxPrice()
    {
        // Same steps as CountMinPrice, but from B (twice A) and the car value level BBABB. It
        // relies on CountMinPrice having run first.
        ABAB = B + (((BBABB) - 1) * (B / 20));
        ABAB = Convert.ToInt32((((0.55f + 0.4f)) * ABAB) + 0.05f * SpolkaUlepszenia.A.PobierzPoziomUlepszenia("Droższa sprzedaż samochodów") * ABAB);
        ABAB = Mathf.RoundToInt(ABAB * (1 + (0.1f * Gra.abs.BBAB)));      
        if (ABAAAB)
        {
            double t = ABAB * 0.8;
            ABAB = Convert.ToInt32(t);
        }

        // Keeps the range ordered, so the max is never below the min.
        if (BAAB > ABAB)
        {
            ABAB = BAAB;
        }
    }

    public void Produkuj()
    {
        // A call within the first second after the level loads is deferred by one second.
        if (Time.timeSinceLevelLoad > 1f)
            ProdukujInvoke();
        else
            Invoke("ProdukujInvoke", 1);
    }

    void Update()
    {
        // Waits 0.5 s so the state loaded at 0.1 s is in place, then unlocks the car once the
        // requirement is met and saves NieOdkryty.
        if (Time.timeSinceLevelLoad > 0.5f && ABB == StanSamochodu.WymaganiaNieSpelnione && ABBAAB <= Gra.abs.ABAB)
        {
            ABB = StanSamochodu.NieOdkryty;
            PlayerPrefs.SetString(BBB, "NieOdkryty");
            PlayerPrefsManager.Save();
            ZmienStan();
        }

        if (ABB == StanSamochodu.Badany)
        {
            //---------------licznik ile pozostało czasu
            TimeSpan I = ABBAB - PanelLiczniki.BAB.ABAB;
            // Progress is one minus the remaining hours over AAAAB, so it grows toward 1 as the
            // end time nears.
            double B = 1 - (I.TotalHours / AAAAB);
            AABAB.value = Convert.ToSingle(B);
            // The remaining ticks are divided by the panel's BBAB multiplier before showing; e.g.
            // 4 h left with a multiplier of 2 shows "2h0m".
            TimeSpan A = new TimeSpan(I.Ticks / (int)PanelLiczniki.BAB.BBAB);
            BABAB.text = A.Hours + "h" + A.Minutes + "m";
            
            // Completion is taken as the slider reaching exactly 1. The price label is hidden here
            // and shown again by ZmienAligment 0.1 s later, and the flash starts.
            if (AABAB.value == 1)
            {
                ABB = StanSamochodu.Odkryty;
                ZmienStan();
                PlayerPrefs.SetString(BBB, "Odkryty");
                PlayerPrefsManager.Save();
                BBAB.gameObject.SetActive(false);
                Invoke("ZmienAligment", 0.1f);
                StartCoroutine(WlaczBlysk());
            }
            //---------------odblokuj go, jeżeli mamy ku temu jakąś możliwośc czasową
            if (Reklamy.Instance.CzyMogeWyswietlicReklame())
            {
                BBBAB.interactable = true;
            }
            else
            {
                BBBAB.interactable = false;
            }
        }
        if (Time.timeSinceLevelLoad > 0.5f)
        {
            // The research button is usable only while Gra.abs.A covers the research cost.
            AAABAB.interactable = Gra.abs.A >= BAAAB;
        }
        if (ABB == StanSamochodu.Odkryty)
        {
            BAAAAB.gameObject.SetActive(true);
        }
        else
        {
            BAAAAB.gameObject.SetActive(false);
        }
    }

    void ZmienStan()
    {
        if (ABB == StanSamochodu.Odkryty)
        {
            adz.SetActive(true);
            AB.SetActive(false);
            BB.SetActive(false);
            AAB.SetActive(false);
        }
        else if (ABB == StanSamochodu.Badany)
        {
            adz.SetActive(false);
            AB.SetActive(true);
            BB.SetActive(false);
            AAB.SetActive(false);
        }
        else if (ABB == StanSamochodu.NieOdkryty)
        {
            adz.SetActive(false);
            AB.SetActive(false);
            BB.SetActive(true);
            AAB.SetActive(false);
        }
        else
        {
            adz.SetActive(false);
            AB.SetActive(false);
            BB.SetActive(false);
            AAB.SetActive(true);
        }
    }

    void ZmienAligment()
    {
        ABAAB.alignment = TextAlignmentOptions.Center;
        // The price label is shown only for a discovered car.
        if (ABB == StanSamochodu.Odkryty)
        {
            BBAB.gameObject.SetActive(true);
            BBAB.alignment = TextAlignmentOptions.Center;
        }
    }

    public void PoUlamkuSekundy()//Update jest uruchamiany wciąż, a niektóre rzeczy wystarczy wykonać tylko raz
    {
        BBAAB.text = Tlumaczenia.instancja.Tlumaczenie("Czas badania:") + " " + AAAAB.ToString() + "h";
        BBBAAB.text = Tlumaczenia.instancja.Tlumaczenie("Wymagania: Prestiż") + " " + ABBAAB.ToString();
        ZmienStatystyki();
        // With no saved value the car starts in WymaganiaNieSpelnione.
        string I = PlayerPrefs.GetString(BBB, "WymaganiaNieSpelnione");//Odkryty, Badany, ...
        if (I == "Odkryty" || BAB)
        {
            ABB = StanSamochodu.Odkryty;
        }
        else if (I == "Badany")
        {
            ABB = StanSamochodu.Badany;
            // If the saved end time fails to parse, research restarts with its full span from the
            // current time.
            try
            {
                ABBAB = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString(BBB + "-KoniecBadania", String.Empty));
            }
            catch
            {
                ABBAB = PanelLiczniki.BAB.ABAB.AddHours(AAAAB * PanelLiczniki.BAB.BBAB);
            }
        }
        else if (I == "NieOdkryty")
        {
            ABB = StanSamochodu.NieOdkryty;
        }
        else
        {
            ABB = StanSamochodu.WymaganiaNieSpelnione;
        }
        // With nothing saved, the car whose key is "Compact" counts as the one in production.
        bool A = PlayerPrefs.GetString("Produkowany", "Compact") == BBB;
        ShowActivityState(A);
        if (A)
        {
            Samochody.instancja.wybranySamochod = this;
            int I2 = 0;
            foreach (Stand Manager in DzialPersonalny.BBAB.AAAAAB)
            {
                Manager.materialsNeeded = BABB[I2];
                I2++;
                // Each build-time level lowers the taps by 5% of BBAAAB, with level 1 giving
                // exactly BBAAAB; e.g. 20 at level 3 gives 18.
                Manager.SetProductionTapsNeeded(Convert.ToInt32(BBAAAB * ((1.05f) - (0.05f * BABBB))));
            }
        }
        AAAB.text = Tlumaczenia.instancja.Tlumaczenie("Typ:") + " " + Tlumaczenia.instancja.NazwaSamochodu(BBB);
        ABAAB.text = Gra.abs.Cena(BAAAB) + " " + Gra.abs.AABAB;
        BBAB.text = Tlumaczenia.instancja.Tlumaczenie("Cena sprzedaży:") + " <b>" + Cena() + "</b> " + Gra.abs.AABAB;
        ZmienStan();
        Surowce();
    }

    void ProdukujInvoke()
    {
        Samochody.instancja.wybranySamochod = this;
        ShowActivityState(true);
        // Only this car is marked as producing; every other car gets its Produkuj button back.
        foreach (Samochod A in Samochody.instancja.samochody)
        {
            if (A != this) { A.ShowActivityState(false); }
        }

        int I = 0;
        foreach (Stand Manager in DzialPersonalny.BBAB.AAAAAB)
        {
            Manager.materialsNeeded = BABB[I];
            I++;
            Manager.SetProductionTapsNeeded(Convert.ToInt32(BBAAAB * ((1.05f) - (0.05f * BABBB))));
        }

        PlayerPrefs.SetString("Produkowany", BBB);
        PlayerPrefsManager.Save();
        // The part's car name is set only after the first two seconds, while its upgrade level is
        // 0 and the stand is producing.
        if (Time.timeSinceLevelLoad > 2 && Samochody.instancja.podzespol.upgradeLevel == 0 && BBABAB.state == StandState.Production)
            Samochody.instancja.podzespol.carName = BBB;
    }
}
