/*
 * Builds and fills the upgrade panel for either the parking lot or the storehouse, which share one
 * layout and differ in which singleton supplies the numbers. An entry method records the chosen
 * building in a field, then ShowPanel asks PanelManager to open the panel, handing it ShowTutorial
 * and HideTutorial as callbacks. ShowTutorial fills the panel's children by path from the
 * building's level, capacity and price, then tries the upgrade button tutorial step. Below the top
 * level, the upgrade button gets a listener that closes the panel and starts the upgrade, plus a
 * PayButton carrying the price.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeParkingOrStorehouse : MonoBehaviour
{
    /// <summary>
    /// Set by the two entry methods and read by ShowPanel, InformationInPanel and
    /// GetMaxCapacityInProgressbar, so calling ShowPanel directly reuses the last choice.
    /// </summary>
    UpgradeBuildingType upgradeBuildingType;
    public void ShowUpgradeParkingPanel()
    {
        upgradeBuildingType = UpgradeBuildingType.Parking;
        ShowPanel();
    }

    public void ShowUpgradeStorehousePanel()
    {
        upgradeBuildingType = UpgradeBuildingType.Storehouse;
        ShowPanel();
    }

    public void ShowPanel()
    {
        // Title and panel id both key off the field; ShowTutorial, taking a GameObject, is the
        // callback through which the panel's contents get filled.
        PanelManager.Instance.ShowPanel(gameObject, upgradeBuildingType == UpgradeBuildingType.Parking ? "Parking" : "Magazyn",
                Background.parking2, upgradeBuildingType == UpgradeBuildingType.Parking ? Panel.UpgradeParking : Panel.UpgradeStorehouse,
                true, Direction.Left, ShowTutorial, null, null, null,
                HideTutorial, false, false);
    }

    void ShowTutorial(GameObject panel)
    {
        InformationInPanel(panel);
        Tutorial.Instance.TryToShow(TutorialStep.UpgradeButton);
    }

    void HideTutorial()
    {
        Tutorial.Instance.TryToHide(TutorialStep.UpgradeButton);
    }

    /// <summary>
    /// Finds the capacity band the building is in: the loop stops at the first entry of
    /// maxCapacitiesOnEraChange above the current capacity, returned when actual is false, while
    /// actual true returns the entry before it. Example: entries 10, 20, 40 with capacity 25 stop
    /// at index 2, giving 40 or 20. Callers use it only below max level.
    /// </summary>
    int GetMaxCapacityInProgressbar(bool actual)
    {
        int i = 0;
        if (upgradeBuildingType == UpgradeBuildingType.Storehouse)
        {
            while (Storehouse.Instance.capacity >= Storehouse.Instance.maxCapacitiesOnEraChange[i])
                i++;
            return Storehouse.Instance.maxCapacitiesOnEraChange[i - (actual ? 1 : 0)];
        }
        while (Parking.Instance.parkingSpotsNumber >= Parking.Instance.maxCapacitiesOnEraChange[i])
            i++;
        return Parking.Instance.maxCapacitiesOnEraChange[i - (actual ? 1 : 0)];
    }

	void InformationInPanel(GameObject panel)
    {
        if (upgradeBuildingType == UpgradeBuildingType.Parking) //parking
        {
            // The last level is maxLevel - 1; with maxLevel 10, level 9 counts as max and turns
            // off the upgrade path below.
            bool isMax = Parking.Instance.level >= Parking.Instance.maxLevel - 1;

            // The thumbnail index is the appearance level for level + 2, minus 2, and minus one
            // more at max level.
            panel.transform.Find("Frame/Stand").GetComponent<Image>().sprite =
                Resources.LoadAll<Sprite>("Sprites/Parking/Thumbnails of parkings")
                [Parking.Instance.appearance.GetParkingAppearanceLevel(Parking.Instance.level + 2) - 2 - (isMax ? 1 : 0)];
            panel.transform.Find("Content of description").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Są tu parkowane wszystkie wyprodukowane pojazdy, które zjechały z twojej linii produkcyjnej.");

            // Below max the bar spans the current band, from the reached threshold to the next; at
            // max it runs from 0 to the current count, so it reads 1 for any nonzero count.
            int max = isMax ? Parking.Instance.parkingSpotsNumber : GetMaxCapacityInProgressbar(false);
            int min = isMax ? 0 : GetMaxCapacityInProgressbar(true);
            int inProgress = Parking.Instance.parkingSpotsNumber - min;
            int length = max - min;

            // Example: band 20 to 40 with 25 spots gives 5 / 20 = 0.25; with 5 spots added per
            // upgrade the handle sits at 10 / 20 = 0.5, previewing capacity after the upgrade.
            panel.transform.Find("Progressbar").GetComponent<Slider>().value = (float)inProgress / length;
            Slider handle = panel.transform.Find("Handle").GetComponent<Slider>();
            if (isMax == false)
                handle.value = (float)(inProgress + Parking.Instance.spotsAddedAfterEachUpgrade) / length;
            else
                handle.gameObject.SetActive(false);

            panel.transform.Find("Progressbar/Fill Area/Fill/Current parking capacity").GetComponent<Text>().text = Parking.Instance.parkingSpotsNumber.ToString();
            panel.transform.Find("Added parking capacity").GetComponent<Text>().text = isMax ? string.Empty : "+" + Parking.Instance.spotsAddedAfterEachUpgrade.ToString();
            // The level number shown is level + 1 in both states; the time for that level is
            // appended only below max.
            panel.transform.Find("Upgrade time").GetComponent<TextMeshProUGUI>().text = (isMax ? string.Empty : LocalizationManager.GetTextTranslation("Czas modernizacji") + " ") 
                    + LocalizationManager.GetTextTranslation("poziom") + " " + (Parking.Instance.level + 1).ToString()
                    + (isMax ? string.Empty : ": " + DisplayedLeftTime.WithSquareBrackets(UpgradeTimeAndPrice.Instance.GetParkingAndStorehouseUpgradeTime(Parking.Instance.level + 1)));

            // The price is stored on the singleton even at max, and before the button is wired, so
            // the PayButton below gets the same value.
            Parking.Instance.upgradingPrice = UpgradeTimeAndPrice.Instance.GetParkingAndStorehouseUpgradePrice(Parking.Instance.level + 1);

            panel.transform.Find("Upgrade button/Pay").GetComponent<TextMeshProUGUI>().text = isMax
                ? LocalizationManager.GetTermTranslation("MAX", true, 0, true)
                : LocalizationManager.GetTextTranslation("Ulepsz") + " " + DisplayedAmount.GetDisplayedAmount(Parking.Instance.upgradingPrice) + " " + Sprites.moneySprite;
            var parkingButton = panel.transform.Find("Upgrade button").GetComponent<Button>();
            if (isMax == false)
            {
                // Each showing makes a new panel, so its button gets the listener and the PayButton
                // component once.
                parkingButton.onClick.AddListener(() => { PanelManager.Instance.TryToClosePanel(Panel.UpgradeParking); Parking.Instance.StartUpgrading();});
                var payButtonScriptUp = parkingButton.gameObject.AddComponent<PayButton>();
                payButtonScriptUp.SetTypeAndPrice(PayButtonType.Money, Parking.Instance.upgradingPrice);
                // Returning here skips the disable step, leaving the button interactable.
                return;
            }
            // At max the button shows the MAX label and cannot be pressed.
            parkingButton.interactable = false;
        }
        else //magazyn
        {
            bool isMax = Storehouse.Instance.level >= Storehouse.Instance.maxLevel - 1;

            // Shows the sprite for level + 1 below max, or for the current level at max.
            panel.transform.Find("Frame/Stand").GetComponent<Image>().sprite = Storehouse.Instance.appearance.GetStorehouseSprite(Storehouse.Instance.level + 1 - (isMax ? 1 : 0));
            panel.transform.Find("Content of description").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Składowane są tu wszystkie surowce, które będą potrzebne do produkcji podzespołów pojazdu.");

            int max = isMax ? Storehouse.Instance.capacity : GetMaxCapacityInProgressbar(false);
            int min = isMax ? 0 : GetMaxCapacityInProgressbar(true);
            int inProgress = Storehouse.Instance.capacity - min;
            int length = max - min;

            panel.transform.Find("Progressbar").GetComponent<Slider>().value = (float)inProgress / length;
            // Unlike the parking's fixed step, the storehouse increment is looked up from its
            // current level.
            int added = Storehouse.Instance.GetAddedCapacity(Storehouse.Instance.level);
            Slider handle = panel.transform.Find("Handle").GetComponent<Slider>();
            if (isMax == false)
                handle.value = (float)(inProgress + added) / length;
            else
                handle.gameObject.SetActive(false);

            // This label reads GetCapacity(), while the bar math above uses the capacity field.
            panel.transform.Find("Progressbar/Fill Area/Fill/Current storehouse capacity").GetComponent<Text>().text = Storehouse.Instance.GetCapacity().ToString();
            panel.transform.Find("Added storehouse capacity").GetComponent<Text>().text = isMax ? string.Empty : "+" + added.ToString();
            panel.transform.Find("Upgrade time").GetComponent<TextMeshProUGUI>().text = (isMax ? string.Empty : LocalizationManager.GetTextTranslation("Czas modernizacji") + " ")
                    + LocalizationManager.GetTextTranslation("poziom") + " " + (Storehouse.Instance.level + 1).ToString()
                    + (isMax ? string.Empty : ": " + DisplayedLeftTime.WithSquareBrackets(UpgradeTimeAndPrice.Instance.GetParkingAndStorehouseUpgradeTime(Storehouse.Instance.level + 1)));

            Storehouse.Instance.upgradingPrice = UpgradeTimeAndPrice.Instance.GetParkingAndStorehouseUpgradePrice(Storehouse.Instance.level + 1);
            panel.transform.Find("Upgrade button/Pay").GetComponent<TextMeshProUGUI>().text = isMax
                ? LocalizationManager.GetTextTranslation("MAX")
                : LocalizationManager.GetTextTranslation("Ulepsz") + " " + DisplayedAmount.GetDisplayedAmount(Storehouse.Instance.upgradingPrice) + " " + Sprites.moneySprite;

            Button storehouseButton = panel.transform.Find("Upgrade button").GetComponent<Button>();

            if (isMax == false)
            {
                // Same wiring as the parking branch: close this panel, then start the storehouse
                // upgrade.
                storehouseButton.onClick.AddListener(() => { PanelManager.Instance.TryToClosePanel(Panel.UpgradeStorehouse); Storehouse.Instance.StartUpgrading();});
                var payButtonScriptUp = storehouseButton.gameObject.AddComponent<PayButton>();
                payButtonScriptUp.SetTypeAndPrice(PayButtonType.Money, Storehouse.Instance.upgradingPrice);
                return;
            }
            storehouseButton.interactable = false;
        }
    }
}
