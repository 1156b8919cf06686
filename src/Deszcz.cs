using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance survives level loads together with its parent; drops are UI objects cloned from the
/// first child and moved in anchored-position units.
/// </summary>
public class Deszcz : MonoBehaviour
{
    public static Deszcz instancja;
    GameObject wzorCzasteczki;
    public bool pada;
    bool przyspiesz;

    void Start()
    {
        // Sprawdź, czy instancja juz istnieje
        if (instancja != null)
        {
            // Jesli istnieje, zniszcz obiekt nadrzedny
            Destroy(transform.parent.gameObject);
        }
        else
        {
            // Ustaw te instancje jako singleton
            instancja = this;
            wzorCzasteczki = transform.GetChild(0).gameObject;
            DontDestroyOnLoad(transform.parent.gameObject);
        }
    }

    /// <summary>
    /// For the first second after a load, an active rain is switched off and drops still falling
    /// get the speed-up.
    /// </summary>
    void Update()
    {
        // Po wczytaniu nowego poziomu zakoncz deszcz i przyspiesz czasteczki
        if(Time.timeSinceLevelLoad < 1f && pada)
        {
            pada = false;
            przyspiesz = true;
        }
    }

    public IEnumerator RozpocznijAnimacje()
    {
        // Niech czasteczki opadaja
        przyspiesz = false;
        pada = true;
        while (pada)
        {
            // Stworz zwariowana liczbe czasteczek
            for (int i = 0; i < Random.Range(2, 6); i++)
            {
                // Skopiuj element i stworz go
                GameObject nowaCzasteczka = Instantiate(wzorCzasteczki);
                // Parenting the clone under the template's parent puts it in the same canvas
                // space, so copying the template's anchoredPosition places it at the same origin.
                nowaCzasteczka.transform.SetParent(wzorCzasteczki.transform.parent);
                nowaCzasteczka.SetActive(true);
                // Stworz rectram i przemiesc czasteczke w dogodne dla nas miejsce
                RectTransform rectTransform = nowaCzasteczka.GetComponent<RectTransform>();
                rectTransform.anchoredPosition = wzorCzasteczki.GetComponent<RectTransform>().anchoredPosition;
                // Random.Range with ints excludes the upper bound, so the offset is -100 to 999
                // horizontally and always 100 above the template.
                rectTransform.anchoredPosition += new Vector2(Random.Range(-100, 1000), 100);
                // Ustaw wielkosc czasteczki
                float wielkoscCzasteczki = Random.Range(2f, 4f);
                rectTransform.localScale = new Vector3(wielkoscCzasteczki, wielkoscCzasteczki, 1);
                // Wlacz korutyne opadania
                StartCoroutine(Spadek(rectTransform, Random.Range(2.55f, 5f)));
            }
            // Odczekaj chwile
            yield return null;
        }
    }

    IEnumerator Spadek(RectTransform czasteczka, float predkosc)
    {
        // Opadaj z gory az czasteczka zejdzie ponizej ekranu
        while (czasteczka.anchoredPosition.y > -700)
        {
            // Oddalaj sie od gory
            czasteczka.anchoredPosition -= new Vector2(0, predkosc);
            // Zwieksz szybkosc czasteczki, jezeli deszcz sie konczy i czasteczka jest wolna
            if (this.przyspiesz && predkosc <= 5f)
                predkosc *= 2;
            // Movement is per frame, not scaled by deltaTime, so fall speed depends on frame rate.
            yield return null;
        }
        // Zniszcz siebie
        Destroy(czasteczka.gameObject);
    }
}
