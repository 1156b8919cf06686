/*
 * Builds and refreshes the quick-upgrade screen: it shows the panel through PanelManager, builds
 * one container for each of ten eras, and lets players buy upgrade levels from buttons wired to
 * QuickUpgrades. The era count from QuickUpgrades decides the state of each container. Eras
 * already unlocked get active buy buttons. The era being worked toward is shown in green with a
 * count of missing upgrades. Later eras are built hidden and queued. After each purchase the
 * button re-binds itself to the new price, and an era change unlocks the current next-era
 * container and reveals the first queued one.
 */
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuickUpgradesPanel : Singleton<QuickUpgradesPanel>
{
    /// <summary>
    /// Locked eras beyond the next one, in era order; the front entry is revealed first.
    /// </summary>
    private List<GameObject> hiddenEraContainers = new List<GameObject>();

    /// <summary>
    /// Last era count read from QuickUpgrades (10 means all unlocked); compared after each purchase
    /// to detect an era change.
    /// </summary>
    private int currentEra = 0;

    /// <summary>
    /// Container of the era being worked toward; its era label is reused to show the
    /// missing-upgrades message.
    /// </summary>
    private GameObject nextEraContainer = null;

    private QuickUpgradePanelUI panelUI = null;

    private TextMeshProUGUI nextEraText = null;

    public void ShowPanel(bool instant)
    {
        // Passes this panel's GameObject, UpdateQuickUpgradesPanelUI and
        // QuickUpgrades.KillAllAnims to PanelManager as delegates; the other arguments are
        // positional as they stand.
        Singleton<PanelManager>.Instance.ShowPanel(base.transform.gameObject, "Badania", Background.Large, Panel.QuickUpgrades, instant, Direction.Left, UpdateQuickUpgradesPanelUI, null, null, null, Singleton<QuickUpgrades>.Instance.KillAllAnims, false, false, false, true);
    }

    private void UpdateQuickUpgradesPanelUI(GameObject panel)
    {
        currentEra = Singleton<QuickUpgrades>.Instance.GetEra();

        panelUI = panel.GetComponent<QuickUpgradePanelUI>();
        base.StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(Panel.QuickUpgrades, panelUI.scrollRect, true, false));
        panelUI.piggybank.onClick.AddListener(Singleton<PiggyBankPanel>.Instance.ShowPanel);

        UpdateSumOfUpgrades();
        // upgradeIndex runs across all eras, so each container slot takes the next upgrade after
        // the ones the previous eras used.
        int upgradeIndex = 0;
        hiddenEraContainers.Clear();
        bool allErasUnlocked = currentEra == 10;
        for (int i = 0; i < 10; i++)
        {
            // Example with currentEra 3: indices 0-2 (Era 1-3) get active buy buttons, index 3
            // becomes the green next era, and indices 4-9 are hidden and queued in order.
            bool isNextEra = i == currentEra && !allErasUnlocked;
            bool isLocked = i >= currentEra && !allErasUnlocked;
            int upgradesCount = Singleton<QuickUpgrades>.Instance.UpgradesInEra(i + 1);
            // The prefab is chosen by how many upgrades the era has.
            GameObject container = UnityEngine.Object.Instantiate(panelUI.GetEraContainer(upgradesCount), panelUI.eraContainersParent.transform);
            // The templates are deactivated at the end of this method, so copies made on a later
            // build start inactive and must be switched on here.
            container.gameObject.SetActive(true);
            EraContainerUI containerUI = container.GetComponent<EraContainerUI>();
            containerUI.era.text = LocalizationManager.GetTextTranslation("Era") + " " + (i + 1);
            for (int j = 0; j < containerUI.upgrades.Count; j++)
            {
                QuickUpgradeData data = Singleton<QuickUpgrades>.Instance.GetUpgradeData(upgradeIndex);
                // These three upgrade types are skipped and get no slot in this panel.
                while (data.type == QuickUpgradeType.RawMaterialPrices || data.type == QuickUpgradeType.StorehouseCapacity || data.type == QuickUpgradeType.FinalStandControlTime)
                {
                    upgradeIndex++;
                    data = Singleton<QuickUpgrades>.Instance.GetUpgradeData(upgradeIndex);
                }
                QuickUpgradeUI upgradeUI = containerUI.upgrades[j];
                SetDataInQuickUpgradeDataContainer(data, upgradeUI);
                upgradeIndex++;
            }
            UpdateButtonsInEraContainer(containerUI, !isLocked);
            if (isNextEra)
            {
                nextEraContainer = container;
                nextEraText = containerUI.era;
                nextEraText.color = SharedData.GREEN;
                UpdateMissingUpgradesForNextEra();
            }
            else if (!allErasUnlocked && i > currentEra)
            {
                container.gameObject.SetActive(value: false);
                hiddenEraContainers.Add(container);
            }
        }
        panelUI.eraContainer3UpgradesPrefab.SetActive(value: false);
        panelUI.eraContainer4UpgradesPrefab.SetActive(value: false);
        panelUI.eraContainer5UpgradesPrefab.SetActive(value: false);
        panelUI.eraContainer6UpgradesPrefab.SetActive(value: false);
    }
    private void UpdateButtonsInEraContainer(EraContainerUI container, bool active)
    {
        for (int i = 0; i < container.upgrades.Count; i++)
        {
            container.upgrades[i].buy.gameObject.SetActive(active);
        }
    }
    private void SetDataInQuickUpgradeDataContainer(QuickUpgradeData data, QuickUpgradeUI upgradeUI)
    {
        upgradeUI.title.text = data.GetTitle();
        // LINQ First throws if no UpgradeSprite matches data.type, so every shown type needs a
        // sprite entry.
        upgradeUI.image.sprite = Singleton<QuickUpgrades>.Instance.upgradeSprites.First((UpgradeSprite s) => s.upgrade == data.type).sprite;
        if (data.CanBuyLevel())
        {
            // num and flag are captured by the click handler; the handler calls this method again,
            // which rebinds the button with the new price.
            long num = data.GetPrice();
            bool flag = data.payButtonType == PayButtonType.Money;
            upgradeUI.buyText.text = "UPGRADE\n" + DisplayedAmount.GetDisplayedAmount(num) + " " + (flag ? Sprites.moneySprite : Sprites.crystalsSprite);
            // Clears the previous handler so that repeated refreshes do not stack several
            // purchases on one click.
            upgradeUI.buy.onClick.RemoveAllListeners();
            upgradeUI.buy.onClick.AddListener(delegate
            {
                Singleton<QuickUpgrades>.Instance.BuyLevel(data);
                // With Testing.shorterTime set, one click makes five BuyLevel calls.
                if (Singleton<Testing>.Instance.shorterTime)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Singleton<QuickUpgrades>.Instance.BuyLevel(data);
                    }
                }
                Singleton<PaymentAnimation>.Instance.Show(num, flag ? Sprites.moneySprite : Sprites.crystalsSprite, true, 0f);
                if (flag)
                {
                    Player.SubtractMoney(num);
                }
                else
                {
                    Player.SubtractCrystals(num);
                }
                SetDataInQuickUpgradeDataContainer(data, upgradeUI);
                int era = Singleton<QuickUpgrades>.Instance.GetEra();
                if (currentEra != era)
                {
                    currentEra = era;
                    // Example for an era change from 3 to 4: the Era 4 container gets navy text,
                    // the label "Era 4" and active buttons. Then index 4 is revealed as the new
                    // next era, unless the count has reached 10.
                    UpdateLockedEraContainer();
                    if (era != 10)
                    {
                        ShowHiddenEraContainer();
                    }
                }
                UpdateMissingUpgradesForNextEra();
            });
            upgradeUI.buy.GetComponent<PayButton>().SetTypeAndPrice(flag ? PayButtonType.Money : PayButtonType.Crystals, num);
        }
        else
        {
            upgradeUI.buy.interactable = false;
            upgradeUI.buyText.text = LocalizationManager.GetTextTranslation("MAX");
            // A maxed upgrade loses its PayButton component and keeps a disabled button.
            UnityEngine.Object.Destroy(upgradeUI.buy.GetComponent<PayButton>());
        }
        upgradeUI.progress.value = data.GetProgress();
        upgradeUI.progressRightEnd.SetActive(!data.CanBuyLevel());
        upgradeUI.progressDescription.text = data.GetProgressDescription();
    }
    private void ShowHiddenEraContainer()
    {
        if (hiddenEraContainers.Count > 0)
        {
            nextEraContainer = hiddenEraContainers[0].gameObject;
            nextEraText = nextEraContainer.GetComponent<EraContainerUI>().era;
            nextEraText.color = SharedData.GREEN;
            // A revealed container keeps its buy buttons hidden until it in turn is unlocked by
            // UpdateLockedEraContainer.
            hiddenEraContainers[0].gameObject.SetActive(true);
            hiddenEraContainers.RemoveAt(0);
        }
    }
    private void UpdateLockedEraContainer()
    {
        if (!(nextEraContainer == null))
        {
            EraContainerUI component = nextEraContainer.GetComponent<EraContainerUI>();
            component.era.color = SharedData.NAVY_BLUE;
            component.era.text = LocalizationManager.GetTextTranslation("Era") + " " + Singleton<QuickUpgrades>.Instance.GetEra();
            UpdateButtonsInEraContainer(component, true);
        }
    }
    private void UpdateMissingUpgradesForNextEra()
    {
        if (Singleton<QuickUpgrades>.Instance.GetEra() != 10 && nextEraText != null)
        {
            // The translated text has the "/1/" placeholder replaced by the count from
            // QuickUpgrades.missingUpgradesForNextEra.
            nextEraText.text = LocalizationManager.GetTextTranslation("Kup jeszcze /1/ ulepszeń, aby odblokować kolejne").Replace("/1/", Singleton<QuickUpgrades>.Instance.missingUpgradesForNextEra.ToString());
        }
    }
    public Transform GetSafeTransform()
    {
        // panelUI is set only when the panel is built, so this needs the panel to have been shown
        // once.
        return panelUI.safe.transform;
    }
    public void PulseSafe()
    {
        if (!(panelUI == null) && !DOTween.IsTweening(panelUI.safe.transform))
        {
            // Scales to 1.2 over 0.5 s, then yoyos back, taking 1 s in all. The IsTweening check
            // stops pulses from overlapping.
            panelUI.safe.transform.DOScale(1.2f, 0.5f).SetLoops(2, LoopType.Yoyo);
        }
    }
    public void UpdateSumOfUpgrades()
    {
        if (!(panelUI == null) && !(panelUI.piggybankText == null))
        {
            int crystalsReward = Singleton<QuickUpgrades>.Instance.GetCrystalsReward();
            // The piggybank button is clickable only when the crystal reward is above zero.
            panelUI.piggybank.interactable = crystalsReward > 0;
            panelUI.piggybankText.text = crystalsReward + " " + Sprites.crystalsSprite;
        }
    }
}
