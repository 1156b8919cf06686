/*
 * Watches the coin total and, once Gra.abs.BAB passes a threshold that grows with Gra.abs.ABAB,
 * offers a deal in PrestigePanel; accepting it raises the saved PrestigeLevel and restarts the
 * game five seconds later. Start subscribes to coin updates and schedules one delayed check. After
 * that, each update either calls Szejk.instance.WyswietlSzejka or, if the panel was never shown
 * before, opens it. The formula methods, all driven by Gra.abs.ABAB, supply both the threshold and
 * the figures written into the offer text.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.Analytics;
using TMPro;

public class FactoryBuyer : MonoBehaviour
{
    public GameObject PrestigePanel;
    public TextMeshProUGUI PrestigePanelText;
    private bool FirstVisit;
    public static FactoryBuyer Instance;

    void Start()
    {
        Instance = this;
        EventManager.AddListener<long>("coinsAmountUpdated", onGoldAmountUpdated);
        // Once ShowPanel has stored 1 here, later sessions go to WyswietlSzejka instead of
        // reopening the panel.
        FirstVisit = PlayerPrefs.GetInt("PrestigePanelAlreadyDisplayed", 0) == 1 ? true : false;
        if(FirstVisit)
            Szejk.instance.WyswietlSzejka();
        // Runs the check once 0.1 s after Start, so a total that already exceeds the threshold is
        // handled without waiting for a coin update.
        Invoke("afterTimeout", 0.1f);
    }

    void afterTimeout()
    {
        onGoldAmountUpdated(Gra.abs.BAB);
    }

    void onGoldAmountUpdated(long gold)
    {
        // The gold argument is ignored and Gra.abs.BAB is read instead; a true BBAAB skips exactly
        // one check, because it is cleared on every call below.
        if(!Gra.abs.BBAAB && Gra.abs.BAB > WymaganaIloscZlota(true) )
        {
            if(FirstVisit)
            {
                Szejk.instance.WyswietlSzejka();
            }
            else
            {
                ShowPanel();
            }
        }
        Gra.abs.BBAAB = false;
    }

    public int ObliczWzrostWartosciPojazdow(int value)
    {
        string povszechny = UnityEngine.PlayerPrefs.GetString("wzrostWartosciPojazdow", string.Empty);

        if (povszechny != string.Empty)
        {
            // Each space-separated entry is a percentage for one level, so "10 20" with ABAB = 2
            // turns 1000 into 1100 and then 1320; levels with no entry multiply by 1.
            string[] splitki = povszechny.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < Gra.abs.ABAB; i++)
            {
                double doID = 0;
                if (splitki.Length > i)
                    doID = Convert.ToDouble(splitki[i]);
                value = Convert.ToInt32(value * ((100 + doID) / 100));
            }

            return value;
        }

        return value;
    }

    /// <summary>
    /// Starts at 1.5e-06 and shrinks by 20% per ABAB level, e.g. 9.6e-07 at level 2.
    /// </summary>
    public double Ulamek()
    {
        double val = 1.5e-06;

        for (int i = 0; i < Gra.abs.ABAB; i++)
        {
            val *= 0.8;
        }

        return val;
    }

    public long IloscPoczatkowaZlota()
    {
        // Gives 20000 at ABAB = 0 and rises by 10000 per level.
        return 10000 + 10000 * (Gra.abs.ABAB + 1);
    }

    public long WymaganaIloscZlota(bool showExact = false)
    {
        long curval = 3500000;

        for (int i = 0; i < Gra.abs.ABAB; i++)
        {
            // Adds half of the running value each level (integer division): 3,500,000, then
            // 5,250,000, then 7,875,000.
            curval += curval / 2;
        }

        if (showExact)
        {
            return curval;
        }
        else
        {
            // Without showExact the amount grows by a fifth until it exceeds BAB, e.g. 3,500,000
            // becomes 4,200,000 for BAB = 4,000,000, so the offer scales with the player's coins.
            while (curval <= Gra.abs.BAB)
            {
                curval += curval / 5;
            }
        }

        return curval;
    }

    public void ClosePanel()
    {
        Szejk.instance.WyswietlSzejka();
        PrestigePanel.SetActive(false);
        AnimacjaOkien.B.animator.enabled = true;
    }

    public void AcceptDeal()
    {
        SoundManager.instance.PlayPrestigeAccepted();
        PrestigePanel.SetActive(false);
        int preLvl = UnityEngine.PlayerPrefs.GetInt("PrestigeLevel", 0);
        // Saved immediately, before the restart scheduled below.
        UnityEngine.PlayerPrefs.SetInt("PrestigeLevel", preLvl + 1);
        UnityEngine.PlayerPrefs.Save();
        StartCoroutine(Gra.abs.ZapiszGraczaNaSerwerze());
        Invoke("StartOver", 5);

        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        {
            Analytics.CustomEvent("Prestiż");
        }
        StartCoroutine(Deszcz.instancja.RozpocznijAnimacje());
    }

    void StartOver()
    {
        Gra.abs.StartOver(true, false);
    }

    public void ShowPanel()
    {
        SoundManager.instance.PlayPrestigeOffer();
        FirstVisit = true;
        // Marking the panel as shown here makes every later threshold crossing call WyswietlSzejka
        // instead.
        UnityEngine.PlayerPrefs.SetInt("PrestigePanelAlreadyDisplayed", FirstVisit ? 1 : 0);
        PlayerPrefsManager.Save();
        
        // Despite its name, this local holds the starting-gold amount shown as /1/.
        long wymaganaIloscZlota = IloscPoczatkowaZlota();
        double ulamek = Ulamek();
        // With ABAB = 0 and BAB = 4,000,000 the offer base is 4,200,000 × 1.5e-06 = 6.3, giving
        // /2/ "6.30%", /3/ "6" and /4/ 6.3 × 8 = "50.4", since /4/ is not rounded.
        PrestigePanelText.text = Tlumaczenia.instancja.Tlumaczenie("Chciałbym kupić twoją firmę. W zamian mogę zaoferować: \n - /1/ <sprite index=0> na rozpoczęcie nowej firmy \n - możliwość zbadania nowych samochodów \n - wzrost wartości sprzedawanych pojazdów o /2/ \n - /3/ <sprite index=2> \n - /4/ <sprite index=1> \n\n Jeśli chcesz przemyśleć tę propozycję - zrozumiem.Gdybyś się zdecydował kliknij na mnie, będę się jeszcze tutaj rozglądał.\nOczywiście wraz z dalszym rozwojem twojej firmy moja oferta może być atrakcyjniejsza.",
            new List<string>() { Gra.abs.Cena(wymaganaIloscZlota), ((WymaganaIloscZlota()*ulamek)).ToString("0.00") + "%", Convert.ToInt32((WymaganaIloscZlota() * ulamek)).ToString(), (Convert.ToInt32((WymaganaIloscZlota())*ulamek)*8).ToString() } );
        PrestigePanel.SetActive(true);
        // Expects the panel's second child to carry a RectTransform.
        StartCoroutine(AnimacjaOkien.B.Okno(PrestigePanel.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }
}
