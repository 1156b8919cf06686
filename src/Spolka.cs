/*
 * Drives a company screen: each public method shows one view by switching a fixed set of scene
 * objects on or off and hiding or showing the upgrade panel through its CanvasGroup, then hands
 * off to another component for that view's content. The member-list and upgrade handlers share one
 * click timer, so opening either blocks both for about a second. Start publishes the component in
 * the static field that other code reads. Two coroutines send GET requests to the server address
 * in Gra.abs.BBBAB; the fan-count one keeps the value in PlayerPrefs instead when offline.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Spolka : MonoBehaviour
{
    public GameObject obiektB, obiektP, obiektC, obiektL, obiektM, obiektR, obiektGl, obiektOd, obiektLu, obiektT, obiektSi, obiektSm, panelGlowny, panelBoczny, obiektOs, obiektO, obiektW, oknoUlepszen;
    /// <summary>
    /// Set only in Start, so it stays null until this component's Start has run, and the last
    /// instance to start replaces any earlier one.
    /// </summary>
    public static Spolka instancja;

    public CanvasGroup panelUlepszen;

    /// <summary>
    /// Shared by ListaCzlonkowie and Ulepszenia and starting at 0, so a click at timeSinceLevelLoad
    /// 0.6 is ignored (0 + 1 &lt; 0.6 is false), while one at 1.2 passes and sets the timer to 1.2,
    /// blocking both handlers until after 2.2.
    /// </summary>
    float czasOstatniegoKlikniecia;

    public Button przyciskOpcji1, przyciskOpcji2, przyciskOpcji3, przyciskOpcji4, przyciskOpcji5, przyciskOpcji6;

    public GameObject przyciskZakladki1, przyciskZakladki2, przyciskZakladki3, przyciskZakladki4;

    void Start()
    {
        instancja = this;
    }

    public void Czat()
    {
        obiektB.SetActive(false);
        obiektP.SetActive(true);
        obiektC.SetActive(true);
        obiektL.SetActive(false);
        obiektM.SetActive(false);
        obiektR.SetActive(true);
        obiektGl.SetActive(false);
        obiektOd.SetActive(true);
        obiektLu.SetActive(false);
        obiektT.SetActive(true);
        obiektSi.SetActive(false);
        obiektSm.SetActive(true);
        obiektOs.SetActive(false);
        obiektO.SetActive(false);
        obiektW.SetActive(false);
        // The upgrade panel is hidden with zero alpha and no raycast blocking, not SetActive, so
        // its objects stay active; every view except Ulepszenia does the same.
        panelUlepszen.alpha = 0;
        panelUlepszen.blocksRaycasts = false;
        Gra.abs.WczytajKomponentDlaWszystkichChild((panelUlepszen).gameObject);
        // The chat tab content comes from the CompanyChat singleton after the layout is set.
        Singleton<CompanyChat>.Instance.ShowTab();
    }

    /// <summary>
    /// Runs as a coroutine and does nothing when Gra.abs.abt is empty; the server response is
    /// awaited but never read.
    /// </summary>
    public IEnumerator ZapiszIloscFanowGracza(int fani)
    {
        if (Gra.abs.abt != "")
        {
            if(!BrakInternetu.AB.B) {
                // Each query value is UTF-8 escaped, with the date taken from the current UTC
                // time.
                string url = Gra.abs.BBBAB + "ZapiszIloscFanowGraczyFabryka.php?nick=" + WWW.EscapeURL(Gra.abs.abt, System.Text.Encoding.UTF8)
            + "&kraj=" + WWW.EscapeURL(Gra.abs.AB, System.Text.Encoding.UTF8) + "&pelnaNazwaKraju=" + WWW.EscapeURL(Gra.abs.BB, System.Text.Encoding.UTF8) +
            "&fani=" + WWW.EscapeURL(fani.ToString(), System.Text.Encoding.UTF8) + "&data=" + WWW.EscapeURL(Gra.abs.ZamienDateNaString(System.DateTime.UtcNow), System.Text.Encoding.UTF8);

                WWW www = new WWW(url);
                yield return www;
            }
            else
            {
                // Offline, the count and date are appended as space-separated items, each followed
                // by a space, so a count of 120 adds "120 ", the date and another space to the
                // stored string.
                PlayerPrefs.SetString("ZapiszIloscFanowGraczyFabryka", PlayerPrefs.GetString("ZapiszIloscFanowGraczyFabryka", "")
                     + fani.ToString() + " " + Gra.abs.ZamienDateNaString(System.DateTime.UtcNow) + " ");
                PlayerPrefs.Save();
            }
           
        }
    }

    public void ListaCzlonkowie()
    {
        // Clicks closer than one second to the last accepted one are dropped.
        if (czasOstatniegoKlikniecia + 1 < Time.timeSinceLevelLoad)
        {
            czasOstatniegoKlikniecia = Time.timeSinceLevelLoad;
            // Layout is switched first, then the member list is filled by SpolkaListaCzlonkow.
            ListaCzlonkowiePrzyciski();
            SpolkaListaCzlonkow.instance.Spolka();
        }
    }

    /// <summary>
    /// Public and unthrottled, so callers can restore this layout without touching the click timer
    /// or reloading the list.
    /// </summary>
    public void ListaCzlonkowiePrzyciski()
    {
        obiektB.SetActive(true);
        obiektP.SetActive(false);
        obiektC.SetActive(false);
        obiektL.SetActive(true);
        obiektM.SetActive(false);
        obiektR.SetActive(true);
        obiektGl.SetActive(false);
        obiektOd.SetActive(true);
        obiektLu.SetActive(false);
        obiektT.SetActive(true);
        obiektSi.SetActive(true);
        obiektSm.SetActive(false);
        obiektOs.SetActive(false);
        obiektO.SetActive(false);
        obiektW.SetActive(false);
        panelUlepszen.alpha = 0;
        panelUlepszen.blocksRaycasts = false;
        Gra.abs.WczytajKomponentDlaWszystkichChild((panelUlepszen).gameObject);
    }

    public void Ulepszenia()
    {
        if (czasOstatniegoKlikniecia + 1 < Time.timeSinceLevelLoad)
        {
            czasOstatniegoKlikniecia = Time.timeSinceLevelLoad;
            obiektB.SetActive(false);
            obiektP.SetActive(true);
            obiektC.SetActive(false);
            obiektL.SetActive(true);
            obiektM.SetActive(false);
            obiektR.SetActive(true);
            obiektGl.SetActive(true);
            obiektOd.SetActive(false);
            obiektLu.SetActive(false);
            obiektT.SetActive(true);
            obiektSi.SetActive(false);
            obiektSm.SetActive(false);
            obiektOs.SetActive(false);
            obiektO.SetActive(false);
            obiektW.SetActive(false);
            // Unlike the other views, this one shows the upgrade panel and re-enables its window.
            oknoUlepszen.SetActive(true);
            panelUlepszen.alpha = 1;
            panelUlepszen.blocksRaycasts = true;
            Gra.abs.WczytajKomponentDlaWszystkichChild((panelUlepszen).gameObject);
            // The window is moved up 1000 units, out of its normal place, and WyswietlUlepszenia
            // moves it back 0.75 s later; because the click timer allows a new call only after 1
            // s, each shift is undone before the next can be added.
            oknoUlepszen.transform.localPosition += new Vector3(0, 1000, 0);
            // Upgrade levels and points are requested only while SpolkaUlepszenia.A.BAB is empty,
            // so normally just on the first opening.
            if (SpolkaUlepszenia.A.BAB.Count == 0)
            {
                StartCoroutine(SpolkaUlepszenia.A.PobierzPoziomyUlepszen());
                SpolkaUlepszenia.A.PobierzPunkty();
            }

            // Invoke finds the method by this string, so renaming WyswietlUlepszenia breaks the
            // delayed return of the window.
            Invoke("WyswietlUlepszenia", 0.75f);
            // Called with false here, whereas Opcje passes true.
            Gra.abs.PobierzRange(false);
        }
    }

    void WyswietlUlepszenia()
    {
        oknoUlepszen.transform.localPosition -= new Vector3(0, 1000, 0);
    }

    public void Zadania()
    {
        obiektB.SetActive(false);
        obiektP.SetActive(true);
        obiektC.SetActive(false);
        obiektL.SetActive(true);
        obiektM.SetActive(true);
        obiektR.SetActive(false);
        obiektGl.SetActive(false);
        obiektOd.SetActive(true);
        obiektLu.SetActive(false);
        obiektT.SetActive(true);
        obiektSi.SetActive(false);
        obiektSm.SetActive(false);
        obiektOs.SetActive(false);
        obiektO.SetActive(true);
        obiektW.SetActive(false);
        panelUlepszen.alpha = 0;
        panelUlepszen.blocksRaycasts = false;
        Gra.abs.WczytajKomponentDlaWszystkichChild((panelUlepszen).gameObject);
        // The task content is opened by SpolkaZadania after the layout switch.
        SpolkaZadania.B.OtworzZakladkeZadania();
    }

    public void WyswietlOpcje()
    {
        obiektB.SetActive(false);
        obiektP.SetActive(true);
        obiektC.SetActive(false);
        obiektL.SetActive(true);
        obiektM.SetActive(false);
        obiektR.SetActive(true);
        obiektGl.SetActive(false);
        obiektOd.SetActive(true);
        obiektLu.SetActive(true);
        obiektT.SetActive(false);
        obiektSi.SetActive(false);
        obiektSm.SetActive(false);
        obiektOs.SetActive(true);
        obiektO.SetActive(false);
        obiektW.SetActive(false);
        panelUlepszen.alpha = 0;
        panelUlepszen.blocksRaycasts = false;
        Gra.abs.WczytajKomponentDlaWszystkichChild((panelUlepszen).gameObject);

        // Rank decides which option buttons work: Ranga.Zwykla gets only button 3, Ranga.ZastepcaPrezesa buttons 2, 3
        // and 6, Ranga.Prezes all six. Any other rank leaves the buttons as they were last set.
        if (Gra.abs.ABBB == Ranga.Zwykla)
        {
            przyciskOpcji1.interactable = false;
            przyciskOpcji2.interactable = false;
            przyciskOpcji3.interactable = true;
            przyciskOpcji4.interactable = false;
            przyciskOpcji5.interactable = false;
            przyciskOpcji6.interactable = false;
        }
        else if (Gra.abs.ABBB == Ranga.ZastepcaPrezesa)
        {
            przyciskOpcji1.interactable = false;
            przyciskOpcji2.interactable = true;
            przyciskOpcji3.interactable = true;
            przyciskOpcji4.interactable = false;
            przyciskOpcji5.interactable = false;
            przyciskOpcji6.interactable = true;
        }
        else if (Gra.abs.ABBB == Ranga.Prezes)
        {
            przyciskOpcji1.interactable = true;
            przyciskOpcji2.interactable = true;
            przyciskOpcji3.interactable = true;
            przyciskOpcji4.interactable = true;
            przyciskOpcji5.interactable = true;
            przyciskOpcji6.interactable = true;
        }
    }

    public void Opcje()
    {
        Gra.abs.PobierzRange(true);
    }

    public void ZamknijSpolke()
    {
        // The main panel is shown again, and the side panel is either deactivated or, when
        // SpolkaUlepszenia.A.BBB is true, kept active but hidden.
        panelGlowny.SetActive(true);
        if (SpolkaUlepszenia.A.BBB == false)
            panelBoczny.SetActive(false);
        else
        {
            // The side panel gets a CanvasGroup on each close that takes this branch, set to zero
            // alpha and no raycast blocking so it can no longer be seen or clicked.
            CanvasGroup Temp = panelBoczny.AddComponent<CanvasGroup>();
            Temp.alpha = 0;
            Temp.blocksRaycasts = false;
            Gra.abs.WczytajKomponentDlaWszystkichChild((Temp).gameObject);
        }

        SpolkaListaCzlonkow.instance.Restaurant_PrzebieralniaPanel_Obiekt.SetActive(false);

        // The power menu's anchored position is set to x = -1200 when the company screen closes.
        SpolkaListaCzlonkow.instance.PowerMenu_Panel_Rect.anchoredPosition = new Vector2(-1200, 0);
    }

    /// <summary>
    /// Records a login for the company named in Gra.abs.AAB with the current UTC time; unlike the
    /// fan-count coroutine it makes no connectivity check and does not read the response.
    /// </summary>
    public IEnumerator ZapiszLogowaniePrezesaWWW()
    {
        string url = Gra.abs.BBBAB + "ZapiszLogowaniePrezesa.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8)
            + "&data=" + WWW.EscapeURL(Gra.abs.ZamienDateNaString(System.DateTime.UtcNow), System.Text.Encoding.UTF8);

        WWW www = new WWW(url);
        yield return www;
    }
}
