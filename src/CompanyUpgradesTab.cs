/*
 * Loads the player's company details and then its upgrade levels from the API, and only after both
 * succeed opens the upgrades panel. It then fills one container per upgrade with its text, price
 * and buy button. The Company and CompanyUpgrades singletons hold the data between these steps. If
 * either request fails, the panel is closed and the no-internet or server-error panel is shown
 * instead.
 */
using Newtonsoft.Json.Linq;
using TMPro;
using I2.Loc;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CompanyUpgradesTab : Singleton<CompanyUpgradesTab>
{
    private const string HASH_OF_PULSE_NOT_LOOP = "Pulse not loop";
    
    private void OnServerError()
    {
        // The tab is closed first so that the error panel does not open on top of it.
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyUpgrades);
        Singleton<ProblemWithServer>.Instance.TryToShowPanel();
    }

    private void OnNoInternetConnection()
    {
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyUpgrades);
        Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
    }

    /// <summary>
    /// Sets the animator flag for 0.4 seconds and then clears it, so the pulse plays once instead
    /// of looping.
    /// </summary>
    private IEnumerator StartPulseNotLoopAnimation(Animator animator)
    {
        animator.SetBool(HASH_OF_PULSE_NOT_LOOP, true);
        yield return new WaitForSeconds(0.4f);
        animator.SetBool(HASH_OF_PULSE_NOT_LOOP, false);
    }

    public void ShowTab(UnityAction callback = null)
    {
        Singleton<Company>.Instance.selectedTab = CompanyTabs.Upgrades;
        // An empty tab is shown while the two requests are running.
        Singleton<PanelManager>.Instance.ShowEmptyTab(Panel.CompanyUpgrades);
        Singleton<ApiManager>.Instance.GetCompanyDetails(Singleton<Player>.Instance.company, (JObject jsonCompany) =>
        {
            Singleton<Company>.Instance.companyDetails = JsonUtility.FromJson<CompanyDetails>(jsonCompany.ToString());
            // Testing points are added after the details arrive, which would otherwise overwrite them.
            Singleton<CompanyUpgrades>.Instance.TryToAddTestingPoints();

            // The upgrades are requested only after the details have arrived, so the point total
            // used for prices and buy checks is already set.
            Singleton<ApiManager>.Instance.GetCompanyUpgrades((JObject response) =>
            {
                // Closes the empty tab so the full panel can replace it.
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyUpgrades);
                Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Spółka", Background.LargeWithTabs, Panel.CompanyUpgrades, false, null, (GameObject panelObject) =>
                {
                    // The first callback sets up the scroll view and levels, fills the containers
                    // and clears the loading flag.
                    StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(Panel.CompanyUpgrades, panelObject.transform.Find("Mask").GetComponent<ScrollRect>(), true, false));
                    // The levels must be set before filling, because the descriptions and prices
                    // read them.
                    Singleton<CompanyUpgrades>.Instance.SetCompanyUpgradesLevels(response.ToString());
                    InformationInUpgradesContainer(panelObject);
                    Singleton<Company>.Instance.tabIsLoadingInformation = false;
                }, null, (GameObject panelObject) =>
                {
                    // The second callback only refills the texts and buttons; it does not reload
                    // the levels or reset the scroll view.
                    InformationInUpgradesContainer(panelObject);
                }, null, null, false, false);
            },
            () =>
            {
                OnNoInternetConnection();
            },
            () =>
            {
                OnServerError();
            }, true);
        },
        () =>
        {
            OnNoInternetConnection();
        },
        () =>
        {
            OnServerError();
        });
    }
    
    private void InformationInUpgradesContainer(GameObject panelObject)
    {
        panelObject.transform.Find("Available points").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Dostępne punkty:") + " " + Singleton<Company>.Instance.companyDetails.points.ToString();
        GameObject upgradesContainer = panelObject.transform.Find("Mask/Content").gameObject;
        int index = 0;
        // The upgrades are matched to the children of Content by position, so for example the
        // third upgrade fills child 2. Content needs at least as many children as there are
        // upgrades.
        foreach (CompanyUpgrade upgrade in Singleton<CompanyUpgrades>.Instance.upgrades)
        {
            InformationInUpgradeContainer(upgrade, upgradesContainer.transform.GetChild(index++).gameObject);
        }
    }
    
    private void InformationInUpgradeContainer(CompanyUpgrade upgrade, GameObject upgradeContainer)
    {
        upgradeContainer.transform.Find("Title").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(upgrade.title);
        upgradeContainer.transform.Find("Description").GetComponent<TextMeshProUGUI>().text = upgrade.GetDescription();
        Button buttonControler = upgradeContainer.transform.Find("Buy").GetComponent<Button>();
        int upgradePrice = upgrade.GetPrice();
        buttonControler.interactable = Singleton<CompanyUpgrades>.Instance.CanBuyUpgrade(upgrade, upgradePrice);
        // Old listeners are removed so that refilling does not stack them, which would make one
        // click buy several levels.
        buttonControler.onClick.RemoveAllListeners();
        buttonControler.onClick.AddListener(() =>
        {
            // AddLevel refreshes the panel's information, so every container shows the points left.
            Singleton<CompanyUpgrades>.Instance.AddLevel(upgrade);
            StartCoroutine(StartPulseNotLoopAnimation(buttonControler.GetComponent<Animator>()));
        });
        // At max level the button shows MAX instead of a price.
        buttonControler.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = upgrade.IsMaxLevel() ? LocalizationManager.GetTextTranslation("MAX") : upgradePrice.ToString() + " " + LocalizationManager.GetTextTranslation("PKT");
        upgradeContainer.transform.Find("State/Text").GetComponent<Text>().text = upgrade.GetAmountDescription();
    }
}
