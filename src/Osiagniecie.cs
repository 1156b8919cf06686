/*
 * Runs one achievement tile in the UI. Wyswietl loads the tile's 1-based tier (ABAB) and progress
 * from PlayerPrefs under a key and fills in its texts. ZwiekszIlosc adds progress, and Odbierz
 * pays the reward, moves to the next tier and resets progress. Threshold list AAAB and reward list
 * BAAB are both indexed at ABAB-1, so Wyswietl has to fill them before Start runs its first
 * progress check. A full bar unlocks the claim button and its animator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Osiagniecie : MonoBehaviour
{
    public Image A;
    public Text B;
    public TMPro.TextMeshProUGUI AB;
    public Slider BB;
    public Text AAB;
    public GameObject BAB;
    public Button ABB;
    [HideInInspector]
    public string BBB;
    [HideInInspector]
    public List<long> AAAB;
    [HideInInspector]
    public List<int> BAAB;
    [HideInInspector]
    public int ABAB;
    [HideInInspector]
    private long ilosc;
    [HideInInspector]
    public string AABB;
    public Animator BABB;
    private bool animacjaWlaczona;
    private void Start()
    {
        SprawdzProcentPostepu(false);
    }
    public void Odbierz()
    {
Osiagniecia.instancja.DodajIlosc("Zdobądź x osiągnięć", 1);
// The reward is read before ABAB++, so the tier just finished is the one paid.
base.StartCoroutine(CodzienneLogowanie.A.Animacja("waluta", AnimacjaPlatnosci.Instance.AnchoredPosition(), BAAB[ABAB-1], false, 70f, true, false));
ABAB++;
PlayerPrefs.SetInt(BBB, ABAB);
ilosc = 0;
PlayerPrefs.SetString(BBB + "ilosc", ilosc.ToString());
bool ukonczone = false;
// With three thresholds, ABAB becomes 4 here, so the tile is hidden and the progress check is
// skipped, because AAAB[3] would be out of range.
if (ABAB > AAAB.Count)
{
WylaczKafelek();
ukonczone = true;
}
else
{
// Redraws the tile for the new tier using the same sprite, key, lists and description.
Wyswietl(this.A.sprite, BBB, AAAB, BAAB, AABB);
}
PlayerPrefsManager.Save();
SoundManager.instance.PlayProductionLineCompleted();
if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
{
UnityEngine.Analytics.Analytics.CustomEvent("Osiągnięcie");
}
BABB.enabled = false;
ABB.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
animacjaWlaczona = false;
if (!ukonczone)
{
SprawdzProcentPostepu();
}
    }
    public void ZwiekszIlosc(long wartosc)
    {
ilosc += wartosc;
// Progress is capped at the threshold: with a threshold of 50, 45 + 10 is stored as 50.
if (ilosc > AAAB[ABAB-1])
{
ilosc = AAAB[ABAB-1];
}
// The long is saved as a string because PlayerPrefs has no long setter.
PlayerPrefs.SetString(BBB + "ilosc", ilosc.ToString());
PlayerPrefsManager.Save();
SprawdzProcentPostepu();
    }
    private void SprawdzProcentPostepu(bool powiadom = true)
    {
// Progress 25 against a threshold of 50 gives 0.5. Only exactly 1 counts as full.
float postep = (float)ilosc / (float)AAAB[ABAB-1];
AAB.text = ilosc.ToString() + "/" + AAAB[ABAB-1].ToString();
BB.value = postep;
if (BB.value == 1f)
{
BAB.SetActive(true);
ABB.interactable = true;
BABB.enabled = true;
// Start passes false, so loading a tile that is already complete raises no notification.
if (powiadom)
{
if (!Osiagniecia.instancja.animacjaPrzycisku.enabled && !animacjaWlaczona)
{
animacjaWlaczona = true;
base.StartCoroutine(Osiagniecia.instancja.Animacja());
}
if (!Osiagniecia.instancja.oknoOtwarte && !Osiagniecia.instancja.animacjaPrzycisku.enabled)
{
Osiagniecia.instancja.WlaczWykrzyknik();
}
}
}
else
{
BAB.SetActive(false);
ABB.interactable = false;
BABB.enabled = false;
}
    }
    private void WylaczKafelek()
    {
        base.gameObject.SetActive(false);
    }
    public void Wyswietl(Sprite sprite, string klucz, List<long> progi, List<int> nagrody, string opis)
    {
AAAB = progi;
BAAB = nagrody;
BBB = klucz;
this.A.sprite = sprite;
ABAB = PlayerPrefs.GetInt(BBB, 1);
ilosc = Convert.ToInt64(PlayerPrefs.GetString(BBB + "ilosc", "0"));
if (opis.Contains(" A "))
{
AABB = opis.Replace(" A ", " /1/ ");
}
else
{
AABB = opis;
}
// Level keys other than parking and magazyn show the next level, ABAB+1. Other keys show the
// threshold, and values of 1000 or more are formatted with Gra.abs.Cena.
if (!BBB.Contains("poziomie") || BBB.Contains("parking") || BBB.Contains("magazyn"))
{
if (AAAB[ABAB-1] >= 1000)
{
this.AB.text = Tlumaczenia.instancja.Tlumaczenie(AABB, new List<string>
{
Gra.abs.Cena((float)AAAB[ABAB-1])
});
}
else
{
this.AB.text = Tlumaczenia.instancja.Tlumaczenie(AABB, new List<string>
{
AAAB[ABAB-1].ToString()
});
}
}
else
{
this.AB.text = Tlumaczenia.instancja.Tlumaczenie(AABB, new List<string>
{
(ABAB + 1).ToString()
});
}
if (AABB.Contains("Wydaj na pensję"))
{
this.AB.fontSizeMax = 17f;
}
if (this.AB.text.Contains("Récupérer la récompense quotidienne") || this.AB.text.Contains("Nimm die Tagesbelohnung") || this.AB.text.Contains("Fördere den hervorragenden Arbeiter"))
{
RectTransform component = this.AB.gameObject.GetComponent<RectTransform>();
component.sizeDelta = new Vector2(315f, 65f);
component.localScale = new Vector3(0.68f, 0.68f, 1f);
}
// The reward shows as, for example, "5x".
this.B.text = BAAB[ABAB-1].ToString() + "x";
    }
    private void Update()
    {
    }
}
