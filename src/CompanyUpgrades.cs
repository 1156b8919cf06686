/*
 * Keeps the company's list of upgrades, their levels and the point spending that raises them.
 * Start builds the fixed list and then loads saved levels from the server, matching them to
 * entries by title. AddLevel charges points and raises a level at once, and its server callbacks
 * undo both on failure. Other systems read upgrade effects through GetUpgradeAddend and
 * GetUpgradeMultiplier, and each change of levels from the server or a reset triggers a car price
 * update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyticsEvents;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class CompanyUpgrades : Singleton<CompanyUpgrades>
{
    [HideInInspector] public List<CompanyUpgrade> upgrades = new List<CompanyUpgrade>();

	/// <summary>
	/// The list must be filled before GetCompanyUpgrades runs, because server levels are applied
	/// only to entries whose title matches a saved name.
	/// </summary>
	private void Start()
	{
		upgrades.Add(new CompanyUpgrade(CompanyUpgradeType.CheaperRawMaterials, "Tańsze surowce", "Zmniejsz cenę surowców o: {0}%", 8, -5, 1, UpgradePriceType.EachSubsequentAmountOfCrystalsAddedOne));
		upgrades.Add(new CompanyUpgrade(CompanyUpgradeType.FasterCarSelling, "Szybsza sprzedaż samochodów", "Przyśpiesz sprzedaż o: {0}%", 10, -3, 1, UpgradePriceType.EachSubsequentAmountOfCrystalsAddedOne));
		upgrades.Add(new CompanyUpgrade(CompanyUpgradeType.SellingCarsAtHigherPrices, "Droższa sprzedaż samochodów", "Zwiększ cenę o: {0}%", 4, 5, 3, UpgradePriceType.EachSubsequentAmountOfCrystalsAddedOne));
		upgrades.Add(new CompanyUpgrade(CompanyUpgradeType.LargerCompanysHeadOffice, "Większa siedziba spółki", "Powiększ spółkę o: {0}", 15, 2, 1, UpgradePriceType.FixedNumberOfPoints));
		upgrades.Add(new CompanyUpgrade(CompanyUpgradeType.MoreFans, "Więcej fanów", "Zwiększ ilość fanów z zadań o: {0}%", 20, 10, 1, UpgradePriceType.FixedNumberOfPoints));
		upgrades.Add(new CompanyUpgrade(CompanyUpgradeType.HigherStandAccuracy, "Większa jakość wykonania", "Zwiększ jakość podzespołów o: {0}%", 5, 2, 1, UpgradePriceType.EachSubsequentAmountOfCrystalsAddedOne));
		upgrades.Add(new CompanyUpgrade(CompanyUpgradeType.BetterCandidatesForJobs, "Lepsi kandydaci do pracy", "Zwiększ renomę spółki o: {0}%", 10, 1, 1, UpgradePriceType.EachSubsequentAmountOfCrystalsAddedOne));
		upgrades.Add(new CompanyUpgrade(CompanyUpgradeType.FasterManufacturing, "Szybsza produkcja", "Zwiększ produkcję o: {0}%", 15, 1, 2, UpgradePriceType.FixedNumberOfPoints));

        GetCompanyUpgrades();
	}

    private bool HasEnoughPoints(int price)
    {
        return Singleton<Company>.Instance.companyDetails.points >= price;
    }

    private bool IsPresidentOrRightHandMan()
    {
        // Only the two top ranks may buy upgrades; the rank is compared as the enum member's name
        // string.
        return Singleton<Company>.Instance.player.rank == MemberRank.Prezes.ToString() ||
               Singleton<Company>.Instance.player.rank == MemberRank.ZastepcaPrezesa.ToString();
    }

    public bool CanBuyUpgrade(CompanyUpgrade _upgrade, int _price)
    {
        // The price is passed in rather than read from the upgrade, so callers decide which price
        // is checked.
        return !_upgrade.IsMaxLevel() && HasEnoughPoints(_price) && IsPresidentOrRightHandMan();
    }

    /// <summary>
    /// Points are deducted and the level raised before the server confirms; the failure callbacks
    /// roll both back.
    /// </summary>
    public void AddLevel(CompanyUpgrade _upgrade)
    {
        // The price is read once into value so the rollback refunds exactly what was charged.
        int value = _upgrade.GetPrice();
        Singleton<Company>.Instance.companyDetails.points -= _upgrade.GetPrice();
        _upgrade.level++;
        Singleton<PanelManager>.Instance.TryToRefreshInformationInPanel(Panel.CompanyUpgrades);
        Singleton<ApiManager>.Instance.SaveCompanyUpgrade(_upgrade.level, _upgrade.title, value, () =>
            {
                _upgrade.level--;
                Singleton<Company>.Instance.companyDetails.points += value;
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyUpgrades);
                Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
            }, () =>
            {
                _upgrade.level--;
                Singleton<Company>.Instance.companyDetails.points += value;
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyUpgrades);
                Singleton<ProblemWithServer>.Instance.TryToShowPanel();
            });

        // The purchase event fires right away, without waiting for the server to confirm.
        EventsManagerMethods.OnCompanyUpgradeWasBought(_upgrade.title, _upgrade.level);
    }

    /// <summary>
    /// Rebuilds the total points ever earned as the points spent on all upgrades plus the unspent
    /// balance. A rising-price upgrade with startPrice 8 at level 4 counts 8+9+10 = 27; a
    /// fixed-price one with startPrice 15 at level 3 counts 30. Level 1 adds nothing, and a level
    /// below 1 makes Enumerable.Range throw on a negative count.
    /// </summary>
    public int GetEarnedPoints()
    {
        int value = 0;
        foreach (var upgrade in upgrades)
            if(upgrade.priceType == UpgradePriceType.EachSubsequentAmountOfCrystalsAddedOne)
                value += Enumerable.Range(upgrade.startPrice, upgrade.level - 1).Sum();
            else
                value += upgrade.startPrice*(upgrade.level-1);
        return value + Singleton<Company>.Instance.companyDetails.points;
    }

    public int GetUpgradeAddend(CompanyUpgradeType _upgrade)
    {
        // First throws InvalidOperationException when no upgrade has the requested type.
        CompanyUpgrade foundUpgrade = upgrades.First(upgrade => upgrade.type == _upgrade);
        return foundUpgrade.GetAmount();
    }

    public float GetUpgradeMultiplier(CompanyUpgradeType _upgrade, bool _descending = false)
    {
        CompanyUpgrade foundUpgrade = upgrades.First(upgrade => upgrade.type == _upgrade);
        // An amount of 10 gives 1.1, or 0.9 when descending.
        return (100 + foundUpgrade.GetAmount()*(_descending ? -1.0f : 1.0f))/100.0f;
    }

    public void TryToAddTestingPoints()
    {
        Singleton<Company>.Instance.companyDetails.points += Singleton<Testing>.Instance.companyPoints;
        // Zeroed after the transfer so the same testing points cannot be added twice.
        Singleton<Testing>.Instance.companyPoints = 0;
    }

    public void GetCompanyUpgrades()
    {
        // Players outside a company have nothing to load and keep their current levels.
        if (Singleton<Company>.Instance.PlayerIsInCompany())
        {
            Singleton<ApiManager>.Instance.GetCompanyUpgrades(delegate(JObject o)
            {
                string j = o.ToString();
                SetCompanyUpgradesLevels(j);
            }, null, null, false);
        }
    }

    public void SetCompanyUpgradesLevels(string _upgradesInJson)
    {
        // The local upgrades shadows the field, so the field is reached through this.upgrades
        // below.
        Upgrades upgrades = JsonUtility.FromJson<Upgrades>(_upgradesInJson);
        foreach (CompanyUpgradeJSON upgrade in upgrades.company_upgrades)
        {
            // Saved names with no matching title are skipped.
            if (this.upgrades.Any((CompanyUpgrade upgr) => upgr.title == upgrade.name))
            {
                CompanyUpgrade companyUpgrade = this.upgrades.First((CompanyUpgrade upgr) => upgr.title == upgrade.name);
                companyUpgrade.level = Convert.ToInt32(upgrade.level);
            }
        }
        OnSetCompanyUpgradesLevels();
    }

    private void OnSetCompanyUpgradesLevels()
    {
        // Car prices depend on upgrade levels, so they are recalculated after every bulk change of
        // levels.
        Singleton<Production>.Instance.UpdateCarPrices();
    }

    public void ResetLevelsOfUpgrades()
    {
        // Level 1 is the starting level, so nothing counts as bought and GetEarnedPoints returns
        // just the balance.
        foreach (var upgrade in upgrades)
            upgrade.level = 1;
        OnSetCompanyUpgradesLevels();
    }
}
