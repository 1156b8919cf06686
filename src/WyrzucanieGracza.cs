/*
 * Shows a window for removing a player from the list that ListaCzlonkowSpolki.php returns.
 * OtworzWyrzucanieGracza resets the selection state and starts a download that fills the dropdown
 * with the names the current player may remove. Update watches the dropdown and enables the remove
 * button once a name has been picked. WyrzucGracza then stores the rank Wyrzucony for that name,
 * saves a PlayerPrefs message and closes the window.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class WyrzucanieGracza : MonoBehaviour
{
    public static WyrzucanieGracza Instancja;
    public GameObject Okno;
    public Dropdown ListaGraczy;
    /// <summary>
    /// Moves from Brak to Rozwiniety to Zwiniety in Update, and is reset to Brak each time the
    /// window is opened.
    /// </summary>
    DropdownRozwinicie stanDropdown;
    public Text TekstWyboru;
    public Button PrzyciskWyrzuc;

    string tekstDomyslny;

    public void OtworzWyrzucanieGracza()
    {
        StartCoroutine(WyrzucanieGraczaWWW());
        stanDropdown = DropdownRozwinicie.Brak;
        PrzyciskWyrzuc.interactable = false;
        tekstDomyslny = Tlumaczenia.instancja.Tlumaczenie("Wybierz gracza...", null);
        TekstWyboru.text = tekstDomyslny;
    }

    /// <summary>
    /// A pick is detected by the dropdown's child count. It moves from Brak to Rozwiniety at 4
    /// children and on to Zwiniety at 3, but only while the label still shows the default text.
    /// From Zwiniety on, each frame copies the selected option into TekstWyboru.
    /// </summary>
    void Update()
    {
        if (stanDropdown == DropdownRozwinicie.Brak && ListaGraczy.gameObject.transform.childCount == 4 && TekstWyboru.text == tekstDomyslny)
        {
            stanDropdown = DropdownRozwinicie.Rozwiniety;
        }

        if (stanDropdown == DropdownRozwinicie.Rozwiniety && ListaGraczy.gameObject.transform.childCount == 3 && TekstWyboru.text == tekstDomyslny)
        {
            stanDropdown = DropdownRozwinicie.Zwiniety;
        }

        if (stanDropdown == DropdownRozwinicie.Zwiniety && ListaGraczy.gameObject.activeInHierarchy && ListaGraczy.options.Count > 0)
        {
            TekstWyboru.text = ListaGraczy.options[ListaGraczy.value].text;

            if (PrzyciskWyrzuc.interactable == false)
                PrzyciskWyrzuc.interactable = true;
        }
    }

    IEnumerator WyrzucanieGraczaWWW()
    {
        ListaGraczy.options.Clear();

        string url =
        Gra.abs.BBBAB + "ListaCzlonkowSpolki.php?spolka=" +
        WWW.EscapeURL(Gra.abs.AAB, Encoding.UTF8);

        WWW www = new WWW(url);
        yield return www;
        // An empty reply calls NieMaInternetu and ends here, so the window is not shown.
        if (www.text == string.Empty)
        {
            BrakInternetu.AB.NieMaInternetu();
            yield break;
        }

        string WWWString = www.text;

        WWWString = WWWString.Replace("<br/>", "\n");

        // The first character of the reply and the last split entry are dropped before records are
        // read.
        WWWString = WWWString.Remove(0, 1);

        List<string> nicknameList = WWWString.Split(new char[]
        {
            '\n'
        }).ToList();

        List<string> nicknameListSorted = new List<string>();

        nicknameList.RemoveAt(nicknameList.Count - 1);

        // Entries come in groups of four, with the name first and its rank second. For example,
        // Ala, Zwykla, x, y, Ola, Wyszedl, x, y keeps only Ala. A name equal to Gra.abs.abt is
        // skipped. Unless Gra.abs.ABBB is Ranga.Prezes, only rank Zwykla is offered, and Wyszedl
        // or Wyrzucony never is.
        for (int i = 0; i < nicknameList.Count; i += 4)
        {
            if (nicknameList[i] != Gra.abs.abt)
            {
                if (Gra.abs.ABBB == Ranga.Prezes || nicknameList[i + 1] == "Zwykla")
                {
                    if (nicknameList[i + 1] != "Wyszedl" && nicknameList[i + 1] != "Wyrzucony")
                        nicknameListSorted.Add(nicknameList[i]);
                }
            }
        }

        nicknameListSorted.Sort();
        foreach (string element in nicknameListSorted)
        {
            ListaGraczy.options.Add(new Dropdown.OptionData(element));
        }
        Okno.SetActive(true);
        // With no eligible names the window still opens, but the dropdown is disabled.
        if (ListaGraczy.options.Count == 0)
        {
            ListaGraczy.interactable = false;
        }
        else
        {
            ListaGraczy.interactable = true;
        }
    }

    public void WybranoGracza()
    {
        if (PrzyciskWyrzuc.interactable == false)
        {
            PrzyciskWyrzuc.interactable = true;
        }
    }

    public void WyrzucGracza()
    {
        // The selected name is used for the rank write and also inside a PlayerPrefs key, which is
        // stored with the value tak before saving.
        RangaGracza.B.ZapiszRange(ListaGraczy.options[ListaGraczy.value].text, "Wyrzucony");
        string WiadomoscPracownikaString = ListaGraczy.options[ListaGraczy.value].text + " zostal wyrzucony ze spolki " + Gra.abs.AAB;
        PlayerPrefs.SetString(WiadomoscPracownikaString, "tak");

        PlayerPrefsManager.Save();

        ZamknijWyrzucanieGracza();
        SoundManager.instance.PlayKickedOutFromCompany();
    }

    public void ZamknijWyrzucanieGracza()
    {
        Okno.SetActive(false);
    }
}
