/*
 * Runs a bonus shop window that sells timed earnings boosts and instant earnings payouts, and
 * keeps the boost end times across sessions in PlayerPrefs. Start loads four end times (one
 * granted through an ad, three paid through Gra.abs.PayWithCrystals) and stores the instance in
 * the static B. Each Update clamps expired paid boosts to now and merges all remaining times into
 * one combined end time, which ObliczZarobek uses to double earnings. Update also refreshes button
 * states and countdown texts. OtworzOkno and ZamknijOkno show and hide the window and must
 * alternate, because each shifts it by a fixed 10000 units.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using TMPro;

public class Bonusy : MonoBehaviour
{
    public GameObject A;
    /// <summary>
    /// Set true by OtworzOkno and false by ZamknijOkno.
    /// </summary>
    [HideInInspector]
    public bool AABAAB;
    /// <summary>
    /// Start replaces any serialized contents with an empty list.
    /// </summary>
    public List<Bonus> ABBAAB;
    public static Bonusy B;
    public Button AB;
    /// <summary>
    /// End time of the ad-granted boost; a past value means the boost is inactive.
    /// </summary>
    public DateTime BB;
    public GameObject AAB;
    public Text BAB;
    public Text ABB;
    public Button BBB;
    public Button AAAB;
    public Button BAAB;
    private int cenaProfit4;
    private int cenaProfit8;
    private int cenaProfit12;
    /// <summary>
    /// End times of the 4-, 8- and 12-hour paid boosts; once one expires, Update resets it to the
    /// current time each frame.
    /// </summary>
    public DateTime BABB;
    public DateTime ABBB;
    public DateTime BBBB;
    public Text AAAAB;
    public Text BAAAB;
    public Text ABAAB;
    private int cenaZarobku3;
    private int cenaZarobku6;
    private int cenaZarobku12;
    private int cenaZarobku24;
    public Button BBBAB;
    public Button AAABB;
    public Button BAABB;
    public Button ABABB;
    public TextMeshProUGUI BBABB;
    public TextMeshProUGUI AABBB;
    public TextMeshProUGUI BABBB;
    public TextMeshProUGUI ABBBB;
    /// <summary>
    /// Combined boost end time, recomputed every Update from the four boost end times.
    /// </summary>
    public DateTime BBBBB;
    /// <summary>
    /// Formatted by Gra.abs.Cena only when the window opens, so the labels keep the amounts
    /// computed at that moment.
    /// </summary>
    private string zarobek3;
    private string zarobek6;
    private string zarobek12;
    private string zarobek24;
    public CanvasGroup BABAAB;

    public int ObliczZarobek(int godziny)
    {
        int zarobekNaCykl = 0;
        float czasCyklu = 0f;

        // Every car whose ABB is 0 overwrites both values, so the last matching car in the list
        // decides the result.
        foreach (Samochod samochod in Samochody.instancja.samochody)
        {
            if ((int)samochod.ABB == 0)
            {
                zarobekNaCykl = samochod.A;
                czasCyklu = samochod.BBBBB;
            }
        }

        // BBBBB is the value from the latest Update, so an active boost doubles the per-cycle
        // amount.
        if (this.BBBBB >= DateTime.UtcNow)
        {
            zarobekNaCykl *= 2;
        }

        float minuty = godziny * 60f;
        // Convert.ToInt32 rounds to the nearest integer: 3 hours with a 7-minute cycle gives 180 /
        // 7 = 25.7, so 26 cycles; at 100 per cycle that is 2600, or 5200 while boosted.
        int iloscCykli = Convert.ToInt32(minuty / czasCyklu);
        return iloscCykli * zarobekNaCykl;
    }

    public void ZamknijOkno()
    {
        // Hiding through alpha and blocksRaycasts keeps the object active, so its Update keeps
        // running.
        this.BABAAB.alpha = 0f;
        this.BABAAB.blocksRaycasts = false;
        Gra.abs.WczytajKomponentDlaWszystkichChild(this.BABAAB.gameObject);
        this.AABAAB = false;
        // The offset is relative, so a second close without an open in between moves the window a
        // further 10000 units.
        this.A.transform.localPosition += new Vector3(0, 10000, 0);
    }

    public int DodajUlepszenieStanowisk()
    {
        // Each level from either key adds 5: one regular level and two permanent levels give (1 +
        // 2) * 5 = 15.
        return (PlayerPrefs.GetInt("Ulepszenie stanowisk", 0) + PlayerPrefs.GetInt("Ulepszenie stanowisk permanentne", 0)) * 5;
    }

    public void OtworzOkno()
    {
        this.BABAAB.alpha = 1f;
        this.BABAAB.blocksRaycasts = true;
        Gra.abs.WczytajKomponentDlaWszystkichChild(this.BABAAB.gameObject);
        this.AABAAB = true;
        Samouczek.Instance.WlaczOpisZakladki(5);
        // Reverses the shift made by ZamknijOkno.
        this.A.transform.localPosition -= new Vector3(0, 10000, 0);

        // The four instant-payout amounts are computed once here, and Update later reads the
        // cached strings.
        this.zarobek3 = Gra.abs.Cena(this.ObliczZarobek(3));
        this.zarobek6 = Gra.abs.Cena(this.ObliczZarobek(6));
        this.zarobek12 = Gra.abs.Cena(this.ObliczZarobek(12));
        this.zarobek24 = Gra.abs.Cena(this.ObliczZarobek(24));

        this.StartCoroutine(AnimacjaOkien.B.Okno(this.A.transform.GetChild(1).GetComponent<RectTransform>(), true));
        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
            Analytics.CustomEvent("Wejście w guzik Bonusy");
    }

    void Start()
    {
        this.ABBAAB = new List<Bonus>();

        // AddComponent adds the group and GetComponent fetches it for later use by the open and
        // close methods.
        this.A.AddComponent<CanvasGroup>();
        this.BABAAB = this.A.GetComponent<CanvasGroup>();

        this.cenaProfit4 = 6;
        this.cenaProfit8 = 16;
        this.cenaProfit12 = 30;
        this.cenaZarobku3 = 30;
        this.cenaZarobku6 = 50;
        this.cenaZarobku12 = 85;
        this.cenaZarobku24 = 150;
        // Set before the saved dates are loaded.
        Bonusy.B = this;
        if (PlayerPrefs.HasKey("dataZakonczeniaBonusDoZarobkow"))
        {
            this.BB = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("dataZakonczeniaBonusDoZarobkow"));
        }
        else
        {
            // A missing key falls back to one second in the past, so the boost starts out expired.
            this.BB = DateTime.UtcNow.AddSeconds(-1);
        }

        if (PlayerPrefs.HasKey("dataZakonczeniaProfit4"))
        {
            this.BABB = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("dataZakonczeniaProfit4"));
        }
        else
        {
            this.BABB = DateTime.UtcNow.AddSeconds(-1);
        }

        if (PlayerPrefs.HasKey("dataZakonczeniaProfit8"))
        {
            this.ABBB = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("dataZakonczeniaProfit8"));
        }
        else
        {
            this.ABBB = DateTime.UtcNow.AddSeconds(-1);
        }

        if (PlayerPrefs.HasKey("dataZakonczeniaProfit12"))
        {
            this.BBBB = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("dataZakonczeniaProfit12"));
        }
        else
        {
            this.BBBB = DateTime.UtcNow.AddSeconds(-1);
        }
    }

    public int DodajUlepszenieMagazynu()
    {
        // Each upgrade level adds 10: levels 2 and 1 give 10 * 3 = 30.
        return 10 * (PlayerPrefs.GetInt("Ulepszenie magazynu", 0) + PlayerPrefs.GetInt("Ulepszenie magazynu permanentne", 0));
    }

    void Update()
    {
        // Clamping keeps each paid end time from lying in the past, so its share of the combined
        // sum below is never negative.
        if (this.BABB < DateTime.UtcNow)
        {
            this.BABB = DateTime.UtcNow;
        }

        if (this.ABBB < DateTime.UtcNow)
        {
            this.ABBB = DateTime.UtcNow;
        }

        if (this.BBBB < DateTime.UtcNow)
        {
            this.BBBB = DateTime.UtcNow;
        }

        // The ad button works only while an ad can be shown and less than 6 hours of the ad boost
        // remain.
        this.AB.interactable = Reklamy.Instance.CzyMogeWyswietlicReklame() && this.MogeObejrzecReklameZaBonusDoZarobkow();

        // Sums the remaining time of the ad boost and all three crystal boosts onto now, so the
        // combined countdown covers them back to back. Update clamps the three crystal end times
        // to now first, so an expired one adds zero; an expired ad end time also adds zero.
        this.BBBBB = DateTime.UtcNow + (this.BB > DateTime.UtcNow ? this.BB - DateTime.UtcNow : TimeSpan.Zero) + (this.BABB - DateTime.UtcNow) + (this.ABBB - DateTime.UtcNow) + (this.BBBB - DateTime.UtcNow);

        if (this.BBBBB >= DateTime.UtcNow)
        {
            this.AAB.SetActive(true);
            TimeSpan pozostalo = this.BBBBB - DateTime.UtcNow;
            // Hours is the 0–23 hour part of the span, so 24 is added back: 30 hours left gives
            // Hours = 6 and the label shows "30:mm".
            if (pozostalo.TotalHours >= 24)
            {
                this.BAB.text = Tlumaczenia.instancja.Tlumaczenie("Bonus do zarobków", null) + ": " + (pozostalo.Hours + 24) + ":" + pozostalo.Minutes.ToString("00") + "h";
            }
            else
            {
                this.BAB.text = Tlumaczenia.instancja.Tlumaczenie("Bonus do zarobków", null) + ": " + pozostalo.Hours + ":" + pozostalo.Minutes.ToString("00") + "h";
            }
        }
        else
        {
            this.AAB.SetActive(false);
        }

        // Shown exactly when AB is disabled for having 6 or more hours left. BonusDoZarobkow never
        // sets more than 8 hours, so this reads between 6:00 and 8:00.
        if (this.BB >= DateTime.UtcNow.AddHours(6d))
        {
            TimeSpan pozostaloBonus = this.BB - DateTime.UtcNow;
            this.ABB.text = pozostaloBonus.Hours + ":" + pozostaloBonus.Minutes.ToString("00") + "h";
        }
        else
        {
            this.ABB.text = string.Empty;
        }

        // Each paid boost is purchasable only once its end time has passed, so it is never
        // extended while it is running.
        this.BBB.interactable = Gra.abs.B >= this.cenaProfit4 && this.MogeKupicProfit(this.BABB);
        this.AAAB.interactable = Gra.abs.B >= this.cenaProfit8 && this.MogeKupicProfit(this.ABBB);
        this.BAAB.interactable = Gra.abs.B >= this.cenaProfit12 && this.MogeKupicProfit(this.BBBB);

        if (this.BABB > DateTime.UtcNow)
        {
            TimeSpan czas = this.BABB - DateTime.UtcNow;
            // Hours and zero-padded minutes: 3 hours 5 minutes shows as "3:05h".
            this.AAAAB.text = czas.Hours + ":" + czas.Minutes.ToString("00") + "h";
        }
        else
        {
            this.AAAAB.text = string.Empty;
        }

        if (this.ABBB > DateTime.UtcNow)
        {
            TimeSpan czas = this.ABBB - DateTime.UtcNow;
            this.BAAAB.text = czas.Hours + ":" + czas.Minutes.ToString("00") + "h";
        }
        else
        {
            this.BAAAB.text = string.Empty;
        }

        if (this.BBBB > DateTime.UtcNow)
        {
            TimeSpan czas = this.BBBB - DateTime.UtcNow;
            this.ABAAB.text = czas.Hours + ":" + czas.Minutes.ToString("00") + "h";
        }
        else
        {
            this.ABAAB.text = string.Empty;
        }

        // Instant payouts have no cooldown; only the price decides whether a button is enabled.
        this.BBBAB.interactable = Gra.abs.B >= this.cenaZarobku3;
        this.AAABB.interactable = Gra.abs.B >= this.cenaZarobku6;
        this.BAABB.interactable = Gra.abs.B >= this.cenaZarobku12;
        this.ABABB.interactable = Gra.abs.B >= this.cenaZarobku24;

        // The payout labels are refreshed only while the first car's ABBB collection has entries.
        if (Samochody.instancja.samochody[0].ABBB.Count > 0)
        {
            this.BBABB.text = Tlumaczenia.instancja.Tlumaczenie("Natychmiastowe otrzymanie /1/", new List<string>() { this.zarobek3 }) + " " + Gra.abs.AABAB;
            this.AABBB.text = Tlumaczenia.instancja.Tlumaczenie("Natychmiastowe otrzymanie /1/", new List<string>() { this.zarobek6 }) + " " + Gra.abs.AABAB;
            this.BABBB.text = Tlumaczenia.instancja.Tlumaczenie("Natychmiastowe otrzymanie /1/", new List<string>() { this.zarobek12 }) + " " + Gra.abs.AABAB;
            this.ABBBB.text = Tlumaczenia.instancja.Tlumaczenie("Natychmiastowe otrzymanie /1/", new List<string>() { this.zarobek24 }) + " " + Gra.abs.AABAB;
        }
    }

    public int DodajSileTapnieciaGracza()
    {
        return PlayerPrefs.GetInt("Siła tapnięć gracza", 0) + PlayerPrefs.GetInt("Siła tapnięć gracza permanentna", 0);
    }

    private bool MogeObejrzecReklameZaBonusDoZarobkow()
    {
        // True when the ad boost has less than 6 hours left or has expired (negative span), for
        // example with 5 hours remaining.
        return (this.BB - DateTime.UtcNow).TotalHours < 6d;
    }

    public void OdbierzZarobek(int godziny)
    {
        // Coins are added before the crystal price is charged.
        Gra.abs.AddCoins(this.ObliczZarobek(godziny), false, true);
        if (godziny == 3)
        {
            Gra.abs.PayWithCrystals(this.cenaZarobku3, false, false);
        }
        else if (godziny == 6)
        {
            Gra.abs.PayWithCrystals(this.cenaZarobku6, false, false);
        }
        else if (godziny == 12)
        {
            Gra.abs.PayWithCrystals(this.cenaZarobku12, false, false);
        }
        else
        {
            Gra.abs.PayWithCrystals(this.cenaZarobku24, false, false);
        }
    }

    public void BonusDoZarobkow()
    {
        Reklamy.Instance.WyswietlReklame();
        // A missing key or an expired boost restarts the count from now.
        if (!PlayerPrefs.HasKey("dataZakonczeniaBonusDoZarobkow") || this.BB < DateTime.UtcNow)
        {
            this.BB = DateTime.UtcNow;
        }

        // With under 4 hours left, 4 hours are added (3 hours left becomes 7). Otherwise the end
        // time is set to now plus 8 hours (5 hours left becomes 8).
        if ((this.BB - DateTime.UtcNow).TotalHours < 4d)
        {
            this.BB = this.BB.AddHours(4d);
        }
        else
        {
            this.BB = DateTime.UtcNow.AddHours(8d);
        }

        // Saved at once, so a restart restores the new end time in Start.
        PlayerPrefs.SetString("dataZakonczeniaBonusDoZarobkow", Gra.abs.ZamienDateNaString(this.BB));
        PlayerPrefs.Save();
    }

    public void Profit4()
    {
        // The payment comes before the date change. As with Profit8 and Profit12, if the end time
        // is still running, the added hours stack onto it instead of restarting from now.
        Gra.abs.PayWithCrystals(this.cenaProfit4, false, false);
        if (!PlayerPrefs.HasKey("dataZakonczeniaProfit4") || this.BABB < DateTime.UtcNow)
        {
            this.BABB = DateTime.UtcNow;
        }

        this.BABB = this.BABB.AddHours(4d);
        PlayerPrefs.SetString("dataZakonczeniaProfit4", Gra.abs.ZamienDateNaString(this.BABB));
        PlayerPrefs.Save();
    }

    public float DodajZmniejszCzasBudowy(float czas)
    {
        // Each level cuts 10%: three levels turn 60 into 60 * 0.7 = 42.
        return czas * (1f - (PlayerPrefs.GetInt("Zmniejsz czas budowy", 0) + PlayerPrefs.GetInt("Zmniejsz czas budowy permanentnie", 0)) * 0.1f);
    }

    public void Profit12()
    {
        Gra.abs.PayWithCrystals(this.cenaProfit12, false, false);
        if (!PlayerPrefs.HasKey("dataZakonczeniaProfit12") || this.BBBB < DateTime.UtcNow)
        {
            this.BBBB = DateTime.UtcNow;
        }

        this.BBBB = this.BBBB.AddHours(12d);
        PlayerPrefs.SetString("dataZakonczeniaProfit12", Gra.abs.ZamienDateNaString(this.BBBB));
        PlayerPrefs.Save();
    }

    private bool MogeKupicProfit(DateTime dataZakonczenia)
    {
        // Update clamps expired end times to an earlier moment of the same frame, so an expired
        // boost compares as less than or equal to now.
        return dataZakonczenia <= DateTime.UtcNow;
    }

    public void Profit8()
    {
        Gra.abs.PayWithCrystals(this.cenaProfit8, false, false);
        if (!PlayerPrefs.HasKey("dataZakonczeniaProfit8") || this.ABBB < DateTime.UtcNow)
        {
            this.ABBB = DateTime.UtcNow;
        }

        this.ABBB = this.ABBB.AddHours(8d);
        PlayerPrefs.SetString("dataZakonczeniaProfit8", Gra.abs.ZamienDateNaString(this.ABBB));
        PlayerPrefs.Save();
    }
}
