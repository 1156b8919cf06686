using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class UlepszenieSpolki : MonoBehaviour
{
    public UlepszenieSpolkiDane A;  //przechowuje ulepszenia 
    public Text B;
    public Text AB;
    public Button BB;
    public int AAB; //poziom maksymalny ulepszenia
    public Text BAB, BAAB;
    private bool czyPulsuje;
    public string ABB;  //tekst przed nazwa
    public string BBB;  //tekst po liczbie    
    public int AAAB;    // liczba po nazwie czyli np. Nazwa 10 %
    private RectTransform pulsujacyTekst;
    private void AktualizujWidok()
    {
        // The button needs enough points for the current price and a level not past AAB; if either
        // fails it stays disabled whatever the rank.
        if (SpolkaUlepszenia.A.B >= A.BB && A.AB <= AAB)  //odblokowanie guzika
        {
            // Only the two listed ranks unlock buying; any other rank disables the button even
            // with enough points.
            if (Gra.abs.ABBB == Ranga.Prezes || Gra.abs.ABBB == Ranga.ZastepcaPrezesa)
            {
                BB.interactable = true;
            }
            else
            {
                BB.interactable = false;
            }
        }
        else
        {
            BB.interactable = false;
        }

        B.text = $"{Tlumaczenia.instancja.Tlumaczenie(A.B)} {ABB}{AAAB}{BBB}";   

        // A.AB may reach AAB + 1 after the last purchase, which is when the cost is replaced by
        // the max label.
        if (A.AB <= AAB) //sprawdzenie poziomu
        {
            AB.text = A.BB.ToString() + " " + Tlumaczenia.instancja.Tlumaczenie("PKT");
        }
        else
        {
            AB.text = Tlumaczenia.instancja.Tlumaczenie("MAX");
        }
        // At level 1 nothing has been bought, so the current bonus line stays empty instead of
        // showing 0.
        if (A.AB - 1 == 0)
        {
            BAAB.text = string.Empty;
        }
        else
        {
            // The bonus grows linearly: with AAAB = 10 and A.AB = 4 this shows 30.
            BAAB.text = $"{ABB}{(A.AB - 1) * AAAB}{BBB}";
        }
    }
    private void Start()
    {
        // Depends on the bonus text being the third child of this object.
        BAB = gameObject.transform.GetChild(2).GetComponent<Text>();
        BAB.text = Tlumaczenia.instancja.Tlumaczenie("Bonus:") + " " + Tlumaczenia.instancja.Tlumaczenie(A.A);
        pulsujacyTekst = BAAB.gameObject.GetComponent<RectTransform>();
    }
    public void Ulepsz()
    {
        A.AB++; //zwiekszenie poziomu
        SpolkaUlepszenia.A.B -= A.BB;   //zabranie punktow
        SpolkaUlepszenia.A.AAB.Add(A.A); //dodanie nazwy do listy ulepszen spolki
        SpolkaUlepszenia.A.BAB.Add(A.AB);    //dodanie poziomu do listy ulepszen spolki
        // Records the balance left after paying, so the three lists stay in step, one entry per
        // purchase.
        SpolkaUlepszenia.A.ABB.Add(SpolkaUlepszenia.A.B);    //dodanie punktow do listy ulepszen spolki
        BAB.text = Tlumaczenia.instancja.Tlumaczenie("Bonus:") + " " + Tlumaczenia.instancja.Tlumaczenie(A.A);//nazwa cechy
        B.text = Tlumaczenia.instancja.Tlumaczenie(A.B) + " " + ABB + AAAB + BBB;  //zmiana maxymalnego poziomu
        SpolkaUlepszenia.A.AB.text = Tlumaczenia.instancja.Tlumaczenie("Dostępne punkty:") + " " + SpolkaUlepszenia.A.B;    //punkty do rozdania
        // The new price is computed only after the old one was taken from the points.
        A.Cena();   //zmiana ceny
        StartCoroutine(PulsowanieTekst());    //pulsowanie guzika
        StartCoroutine(SpolkaUlepszenia.A.PulsowanieDostepnePunkty());  //pulsowanie liczby dostepnych punktow
        if(FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        {
            Analytics.CustomEvent("Ulepszenie spółki");
        }
    }
    private IEnumerator PulsowanieTekst()   //pulsowanie guzika
    {
        // The flag stops a second pulse from stacking while one is still running.
        if (czyPulsuje != true)
        {
            czyPulsuje = true;
     
                for (float skala = 1f; skala < 1.5f; skala += 0.05f) //powiekszenie
                {
                    pulsujacyTekst.localScale = new Vector3(skala, skala, 1f);
                    yield return null;
                }

                for (float skala = 1.5f; skala >= 1f; skala -= 0.05f)    //zmniejszenie do normalnej wielkosci
                {
                    pulsujacyTekst.localScale = new Vector3(skala, skala, 1f);
                    yield return null;
                }

                czyPulsuje = false;
            
        }
    }


    private void Update()
    {       //kazde zmniejszenie punktow i i wybranie innego tekstu
        // The view is rebuilt every frame so points spent elsewhere or a language change show at
        // once.
        AktualizujWidok();
    }



}
