using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//class contains tutorial displayer
public class Samouczek : MonoBehaviour
{
    // instance for singleton
    public static Samouczek Instance;
    // variable contains list of parts of tutorial
    public Tablica[] parts;
    // tutorial opisuęcy zakladki
    public GameObject tutorialPanel;
    // contains text message of tutorial
    public Text messageText;

    public Text messageBackgroundText;
    //text which displays current message
    public Text activeMessageText;
    //panel with text messege of tutorial type one
    public GameObject panelTypeOne;
    //panel with text message of tutorial type two
    public GameObject panelTypeTwo;

    //references to canvas panels Upgrades of parking/storehouse/stand
    public UpgradeStandPanel upgradeStandPanel;

    public UpgradeParkingPanel upgradeParkingPanel;

    public UpgradeStorehousePanel upgradeStorehousePanel;

    //contains references of all tabs buttons in tutorial
    public List<Image> firstTabImages;

    public List<Image> secondTabImages;
    //contains references to all tab buttons
    public List<Button> firstTabButtons;

    public List<Button> secondTabButtons;
    //currently displayed tutorial
    private int currentTutorial;
    //true when player skipped tutorial
    private bool tutorialSkipped;

    public int descriptionIndex;
    //button which closes message and goes to next tutorial
    public GameObject continueButton;

    public int wymaganaRAMGrafiki;

    // all tab descriptions
    [HideInInspector]
    public List<string> tabDescriptions = new List<string>
    {
        "Tutaj możesz monitorować stan swoich surowców oraz dokupić je na zapas.",
        "Gdy pracownik nabierze doświadczenia można wysłać go na szkolenie. Pamiętaj, że w czasie jego trwania nie będzie mógł stawić się w pracy.",
        "Dołącz do istniejącej spółki lub zostań prezesem własnej. Spółka to wiele korzyści (bonusy, czat, zadania spółki).",
        "Możesz tutaj ulepszyć produkowany samochód lub zlecić badanie nowego modelu. Niektóre z modeli wymagają \"prestiż\" - możesz go zdobyć dobrze rozwijając firmę i sprzedając ją zainteresowanemu kupcowi.",
        "Wykonuj zadania i zdobywaj fanów. Raz w tygodniu odbywa się pojedynek fanów w którym wybieramy najbardziej aktywny kraj!",
        "Tutaj możesz wydać swoje kryształy. Pamiętaj, że tylko bonusy permanentne zostaną z tobą na stałe - nawet po prestiżu."
    };

    /// <summary>
    /// set start state of panels
    /// read whether player skipped tutorial
    /// </summary>
    void Start()
    {
        panelTypeOne.SetActive(true);
        panelTypeTwo.SetActive(false);
        activeMessageText = messageText;
        Instance = this;
        // Only the stored value "tak" counts as skipped; a missing key does not.
        tutorialSkipped = PlayerPrefs.GetString("pominSamouczek") == "tak";
    }

    //show tutorial message, wait while offline income or no internet window is open
    public void WlaczSamouczek(string message, int number)
    {
        // While the offline income or no internet window is open, nothing is shown or saved; the
        // call retries every 0.5 s until both are closed.
        if (OfflineIncomeCalculator.A.BAB.activeInHierarchy || BrakInternetu.AB.A.activeInHierarchy)
            StartCoroutine(WlaczSamouczek(message, number, 0.5f));

        else if (!tutorialSkipped && PlayerPrefs.GetString("Samouczek " + number) != "tak")
        {
            currentTutorial = number;
            // These steps also reveal their highlighted parts. This must come before the key is
            // saved below, because that overload skips any step already marked "tak". Step 11 must
            // stay out of this list, since its part calls back into this method before its key is
            // saved, which would recurse forever.
            if (number == 2 || number == 3 || number == 5 || number == 7 || number == 8 || number == 9 || number == 10 || number == 14)
                WlaczSamouczek(number);
            tutorialPanel.SetActive(true);
            // Step 10 has no continue button, so only another call to WylaczSamouczek or
            // WylaczOpisZakladki closes it.
            if (number == 10)//dolacz do spolki
                continueButton.SetActive(false);
            else
                continueButton.SetActive(true);
            activeMessageText.text = Tlumaczenia.instancja.Tlumaczenie(message, null);
            PlayerPrefs.SetString("Samouczek " + number, "tak");

            PlayerPrefs.Save();
        }

    }

    // waits given time and tries again to show tutorial message
    private IEnumerator WlaczSamouczek(string message, int number, float delay)
    {
        yield return new WaitForSeconds(delay);
        WlaczSamouczek(message, number);
    }

    //show tutorial for some tabs
    public void WlaczOpisZakladki(int index)
    {
        // Tab descriptions are remembered under their own keys, apart from steps; index must fall
        // within tabDescriptions.
        if (!tutorialSkipped && PlayerPrefs.GetString("OpisZakladki " + index) != "tak")
        {
            continueButton.SetActive(true);
            tutorialPanel.SetActive(true);
            activeMessageText.text = Tlumaczenia.instancja.Tlumaczenie(tabDescriptions[index], null);
            PlayerPrefs.SetString("OpisZakladki " + index, "tak");

            PlayerPrefs.Save();
        }

    }

    //show this tutorial part
    public void WlaczSamouczek(int index, bool onlyChecking = false, int elementIndex = 0)
    {

        if (!tutorialSkipped && PlayerPrefs.GetString("Samouczek " + index) != "tak")
        {
            if (index == 0)
            {
                // Greyed and locked until WylaczSamouczek(0) restores them; the same applies to
                // index 1.
                foreach (Image a in firstTabImages)
                    a.color = new Color(0.75f, 0.75f, 0.75f);
                foreach (Button a in firstTabButtons)
                    a.interactable = false;
            }
            if (index == 1)
            {
                foreach (Image a in secondTabImages)
                    a.color = new Color(0.75f, 0.75f, 0.75f);
                foreach (Button a in secondTabButtons)
                    a.interactable = false;
            }
            if (index == 5 || index == 7)//pracownik/magazyn
            {
                // The left panel is only toggled when it is closed, so an open panel stays open.
                if (!Singleton<Menu>.Instance.AAAB)
                    Singleton<Menu>.Instance.WlaczLubWylaczPanelLewy();
            }
            if (index == 11)
            {
                // Step 11 shows only the element picked by elementIndex, not the whole part.
                parts[index].tablica[elementIndex].SetActive(true);
                WlaczSamouczek("Stanowisko wymaga przeglądu, napraw je sam lub zatrudnij konserwatora w dziale personalnym.", index);
            }
            else
            foreach (GameObject element in parts[index].tablica)
            {
                element.SetActive(true);
                // Elements whose name contains "również" need their parent switched on too.
                if (element.name.Contains("również"))
                {
                    element.transform.parent.gameObject.SetActive(true);
                }
                // Each element must have at least one child, or GetChild(0) throws.
                if (onlyChecking == true)//if its only checking
                    element.transform.GetChild(0).gameObject.SetActive(false);
            }
            // Marked as shown even when called directly, so each part appears at most once.
            PlayerPrefs.SetString("Samouczek " + index, "tak");


            PlayerPrefs.Save();
        }

    }

    // sets  current state of tutorial for all tutorials to skipped
    public void PominSamouczek()
    {
        PlayerPrefs.SetString("pominSamouczek", "tak");

        PlayerPrefs.Save();
        tutorialSkipped = true;
        // Hides whatever step is open; after this, every show call does nothing.
        WylaczOpisZakladki();
    }

    //hide tutorial part with given index
    public void WylaczSamouczek(int index, bool hideDescription = true)
    {
        if (index == 0)
        {
            foreach (Image a in firstTabImages)
                a.color = new Color(1f, 1f, 1f);
            foreach (Button a in firstTabButtons)
                a.interactable = true;
        }
        if (index == 1)
        {
            foreach (Image a in secondTabImages)
                a.color = new Color(1f, 1f, 1f);
            foreach (Button a in secondTabButtons)
                a.interactable = true;
        }

        
            foreach (GameObject element in this.parts[index].tablica)
        {
            element.SetActive(false);
        }
       // WylaczOpisZakladki passes false here; passing true from there would call back into it
       // without end.
       if(hideDescription)
        WylaczOpisZakladki();//hide only after manual hidding tutorial

        //show next tutorial in chain
        if (currentTutorial == 7 && DzialPersonalny.BBAB.AAAB.blocksRaycasts)
            WlaczSamouczek("Każdy dzień ma trzy zmiany - każda symbolizowana jest inną ikonką pory dnia. Zwróć uwagę na którą zmianę zatrudniasz pracownika, ponieważ będzie pracował tylko w wyznaczonej dla niego porze.", 8);

    }

    /// <summary>
    /// Closes the step in currentTutorial, not a tab description. Tab descriptions never change
    /// currentTutorial, so closing one also hides the parts of the last step shown.
    /// </summary>
    public void WylaczOpisZakladki()
    {
        WylaczSamouczek(currentTutorial, false);
        tutorialPanel.SetActive(false);

    }

}
