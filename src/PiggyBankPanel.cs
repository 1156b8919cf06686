/*
 * Shows the piggy bank panel and pays out its crystal reward when the in-app purchase completes.
 * ShowPanel passes InitializePanelUI to the panel manager as a setup callback. That callback fills
 * in the reward text, enables the buy button only once the crystal store reports it is
 * initialized, and links purchase completion to GetPiggyBankCrystals.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

public class PiggyBankPanel : Singleton<PiggyBankPanel>
{
    void InitializePanelUI(GameObject panelObj)
    {

        PiggyBankPanelUI ui = panelObj.GetComponent<PiggyBankPanelUI>();
        int crystalsReward = Singleton<QuickUpgrades>.Instance.GetCrystalsReward();
        ui.amountOfCrystals.text = crystalsReward + " " +  Sprites.crystalsSprite;
        ui.buy.GetComponent<UnityEngine.UI.Button>().interactable = Singleton<BuyingCrystals>.Instance.IsInitialized();
        ui.buy.onPurchaseComplete.AddListener(GetPiggyBankCrystals);
    }

    void GetPiggyBankCrystals(Product product)
    {
        // The reward is read here, before the collected crystals are reset below, so the payout is
        // the amount collected at purchase time.
        int crystalsReward = Singleton<QuickUpgrades>.Instance.GetCrystalsReward();

        Player.AddCrystals(crystalsReward, AnalyticsEvents.SourceOfCrystalEarnings.Bought);
        Singleton<EarningsAnimatorManager>.Instance.PlayCurrencyEarnAnimation(crystalsReward, PositionsConverter.GetMousePosition(), CurrencyAnimType.Crystals, CanvasType.AboveUI);

        Singleton<QuickUpgrades>.Instance.ResetPiggyBankCollectedCrystals();
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.PiggyBank);
        Singleton<QuickUpgradesPanel>.Instance.UpdateSumOfUpgrades();
        AnalyticsEvents.EventsManagerMethods.OnPiggyBankCrystalsWereBought(crystalsReward);
    }


    public void ShowPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.SmallMoreRectangular, Panel.PiggyBank, true, Direction.Right, InitializePanelUI, null, null, null, null, false, false, false, true);
    }
}
