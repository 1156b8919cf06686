/*
 * All state lives in the player's storehouseData, reached through the properties. A change is
 * stored only when SaveStorehouse is called. Buying or removing materials saves and raises
 * RawMaterial:changed, then wakes the matching built stand. An upgrade runs as a timer:
 * StartUpgrading sets it and starts UpdateUpgrading, which advances it each period.
 * UpgradingCompleted then adds capacity and a level. Start resumes an upgrade left running in the
 * saved data. Capacity is the saved capacity plus bonus and quick-upgrade additions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using States;
using Assets.Scripts.Production_line.OfflineIncome;
using UnityEngine;

/// <summary>
/// Keeps the raw materials of the stands (one material a stand, numbered from 1 like the stands)
/// and the storehouse's level, capacity and upgrade timer. Its saved state is the player's
/// storehouseData.
/// </summary>
public class Storehouse : Singleton<Storehouse>
{
    public StorehouseAppearance appearance;
    /// <summary>
    /// In stand order: rawMaterials[0] is the material of stand 1.
    /// </summary>
    public List<RawMaterial> rawMaterials;

    [HideInInspector]
    public List<int> maxCapacitiesOnEraChange;
    [HideInInspector]
    public long upgradingPrice;
    [HideInInspector]
    public int skipCrystalsMaxPrice;
    [HideInInspector]
    public PayButton payButton;

    /// <summary>
    /// Levels count from 0, so IsAtMaxLevel holds from level 48.
    /// </summary>
    public int maxLevel = 49;

    /// <summary>
    /// The material of each stand a car needs, in stand order.
    /// </summary>
    static readonly CarParams[] materialsOfStands = { CarParams.FirstResource, CarParams.SecondResource, CarParams.ThirdResource, CarParams.FourthResource, CarParams.FifthResource };

    public StorehouseData data => Singleton<Player>.Instance.storehouseData;

    /// <summary>
    /// Setters write straight into the player's data without saving it.
    /// </summary>
    public int level { get { return data.level; } set { data.level = value; } }
    public int capacity { get { return data.capacity; } set { data.capacity = value; } }
    public float upgradingTimePassed { get { return data.upgradingTimePassed; } set { data.upgradingTimePassed = value; } }
    public float upgradingTimeInSeconds => data.upgradingTimeInSeconds;
    public bool upgradingInProgress { get { return data.upgradingInProgress; } set { data.upgradingInProgress = value; } }
    public StorehouseState storehouseState { get { return data.state; } set { data.state = value; } }
    public int unblockedRawMaterialsCount { get { return data.unblockedRawMaterialsCount; } set { data.unblockedRawMaterialsCount = value; } }

    void Start()
    {
        if (upgradingInProgress)
        {
            ContinueUpgrading();
        }
        // Built here, after the inspector has set maxLevel.
        maxCapacitiesOnEraChange = GetListOfMaxCapacitiesOnEraChange();
        appearance.UpdateAppearance();
    }

    public RawMaterial GetRawMaterial(int standNumber)
    {
        // First throws when no material has that number.
        return rawMaterials.First(x => x.number == standNumber);
    }

    /// <summary>
    /// The capacity with the bought storehouse bonus and quick upgrade.
    /// </summary>
    public int GetCapacity()
    {
        // Any fraction of the quick-upgrade value is dropped by the int cast.
        return capacity + Singleton<Bonuses>.Instance.GetAddedStorehouseUpgrade() + (int)Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.StorehouseCapacity);
    }

    /// <summary>
    /// Places the upgrade from lvl to lvl + 1 adds.
    /// </summary>
    public int GetAddedCapacity(int lvl)
    {
        // Levels 0–9 add 25, 10–19 add 50, 20–29 add 100, 30–39 add 250, and 40 on add 500.
        if (lvl < 10)
        {
            return 25;
        }
        if (lvl < 20)
        {
            return 50;
        }
        if (lvl < 30)
        {
            return 100;
        }
        if (lvl < 40)
        {
            return 250;
        }
        return 500;
    }

    /// <summary>
    /// The capacity at lvl, counted from a new storehouse.
    /// </summary>
    int GetCapacityAtLevel(int lvl)
    {
        // Level 12 gives the new-storehouse capacity plus 10×25 + 2×50 = 350.
        int capacityAtLevel = new StorehouseData().capacity;
        for (int i = 0; i < lvl; i++)
        {
            capacityAtLevel += GetAddedCapacity(i);
        }
        return capacityAtLevel;
    }

    /// <summary>
    /// 0, then the capacities where the storehouse changes its look (levels 21, 36 and 48, see
    /// StorehouseAppearance.GetStorehouseSprite) and at maxLevel.
    /// </summary>
    public List<int> GetListOfMaxCapacitiesOnEraChange()
    {
        List<int> capacities = new List<int>() { 0 };
        // Capacities of a bonus-free storehouse, after the 0 entry.
        foreach (int lvl in new List<int> { 21, 36, 48, maxLevel })
        {
            capacities.Add(GetCapacityAtLevel(lvl));
        }
        return capacities;
    }

    /// <summary>
    /// The look of the storehouse, 1 to 4, as in StorehouseAppearance.GetStorehouseSprite.
    /// </summary>
    public int GetBuildingEra()
    {
        if (level < 21)
        {
            return 1;
        }
        if (level < 36)
        {
            return 2;
        }
        if (level < 48)
        {
            return 3;
        }
        return 4;
    }

    public int GetCapacityUsed()
    {
        return rawMaterials.Sum(x => x.quantity);
    }

    public int GetCapacityLeft()
    {
        // Negative when stored materials exceed the capacity.
        return GetCapacity() - GetCapacityUsed();
    }

    public bool ThereIsEnoughCapacity(int amount)
    {
        return GetCapacityLeft() >= amount;
    }

    public string GetStorehouseCapacity()
    {
        return GetCapacityUsed().ToString() + "/" + GetCapacity().ToString();
    }

    public int GetPriceForBuyingMaterials(int standNumber, int amount, bool withoutReduction)
    {
        RawMaterial rawMaterial = GetRawMaterial(standNumber);
        // withoutReduction takes the bare price field; otherwise GetPrice, with bonuses.
        return withoutReduction ? rawMaterial.price * amount : rawMaterial.GetPrice() * amount;
    }

    public int GetPriceForSelingMaterials(int standNumber, int amount)
    {
        return GetRawMaterial(standNumber).sellPrice * amount;
    }

    public void AddRawMaterialsToStand(int standNumber, int amount, int price)
    {
        // Takes money with no balance or capacity check, so callers check first.
        Player.SubtractMoney(price);
        GetRawMaterial(standNumber).quantity += amount;
        OnRawMaterialsChanged(standNumber);
    }

    public void SubstractRawMaterialsFromStand(int standNumber, int amount)
    {
        // Has no lower bound, so callers must not remove more than is stored.
        GetRawMaterial(standNumber).quantity -= amount;
        OnRawMaterialsChanged(standNumber);
    }

    void OnRawMaterialsChanged(int standNumber)
    {
        Singleton<Player>.Instance.SaveStorehouse(data);
        EventManager.TriggerEvent("RawMaterial:changed", standNumber);
        // The stand looks at its materials again, so one waiting for them goes back to work.
        Stand stand = Singleton<ProductionController>.Instance.stands[standNumber - 1];
        if (stand.WasBuilt())
        {
            stand.StartCoroutine(stand.CheckStates(0f));
        }
    }

    /// <summary>
    /// Materials the stand needs for one part of the car now in production.
    /// </summary>
    public int GetMaterialsNeeded(int standNumber)
    {
        Stand stand = Singleton<ProductionController>.Instance.GetStand(standNumber);
        // A stand's own positive need wins. Otherwise it is the current car's feature for that
        // stand's material, e.g. SecondResource for stand 2.
        if (stand != null && stand.materialsNeeded > 0)
        {
            return stand.materialsNeeded;
        }
        return Singleton<Production>.Instance.currentlyManufacturedCar.features[materialsOfStands[standNumber - 1]];
    }

    /// <summary>
    /// The lowest price of one unit of a raw material, with the bonuses.
    /// </summary>
    public int GetMinimalRawMaterialPrice()
    {
        return rawMaterials.Min(x => x.GetPrice());
    }

    public bool IsThereEnoughMaterials(int standNumber)
    {
        return GetRawMaterial(standNumber).quantity >= GetMaterialsNeeded(standNumber);
    }

    public bool FirstMaterialsAreAvailable()
    {
        return IsThereEnoughMaterials(1);
    }

    public long GetPriceOfMaterialsNeededToBuildCar(Dictionary<CarParams, int> features)
    {
        long price = 0;
        // Stops at the shorter of the two lists, matching stand i+1 to materialsOfStands[i].
        for (int i = 0; i < rawMaterials.Count && i < materialsOfStands.Length; i++)
        {
            // Uses base prices without bonuses. The long cast keeps large products from
            // overflowing int. FirstResource 3 at price 10 adds 30.
            price += (long)features[materialsOfStands[i]] * rawMaterials[i].price;
        }
        return price;
    }

    IEnumerator UpdateUpgrading()
    {
        while (upgradingInProgress)
        {
            // Time is added before the wait, so with frequency 1 and a 10-second upgrade it
            // completes on the tenth pass.
            data.upgradingTimePassed += Singleton<ProductionController>.Instance.upgradeAndBuildFrequency;
            if (upgradingTimePassed >= upgradingTimeInSeconds)
            {
                // UpgradingCompleted clears upgradingInProgress, which ends the loop.
                UpgradingCompleted();
            }
            yield return new WaitForSeconds(Singleton<ProductionController>.Instance.upgradeAndBuildFrequency);
        }
    }

    public bool IsAtMaxLevel()
    {
        return level >= maxLevel - 1;
    }

    public void StartUpgrading()
    {
        data.upgradingTimePassed = 0;
        // The next level's base time times the quick-upgrade multiplier.
        data.upgradingTimeInSeconds = UpgradeTimeAndPrice.Instance.GetParkingAndStorehouseUpgradeTime(level + 1) * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.StorehouseUpgradeTime);
        data.upgradingInProgress = true;
        StartCoroutine(UpdateUpgrading());
        appearance.OnStartUpgrading();
        // Money is taken after the upgrade starts; this method checks no balance.
        Player.SubtractMoney(upgradingPrice);
        Singleton<Player>.Instance.SaveStorehouse(data);
        Singleton<Sounds>.Instance.PlaySound(SoundName.BuildingOrUpgradingStarted);
    }

    private void ContinueUpgrading()
    {
        StartCoroutine(UpdateUpgrading());
        appearance.OnStartUpgrading();
    }

    /// <summary>
    /// Finishes the running upgrade now (the OLD timer label, SprawdzBrakCzasu, when no time is left).
    /// </summary>
    public void ZakonczUpgrade()
    {
        if (upgradingInProgress)
        {
            UpgradingCompleted();
        }
    }

    public void SkipUpgradeTime()
    {
        // Charges the crystals shown on payButton and does nothing without a running upgrade or
        // enough crystals.
        if (!upgradingInProgress || !Player.SubtractCrystals(payButton.price))
        {
            return;
        }
        // Fills the timer only; UpdateUpgrading completes the upgrade on its next pass.
        data.upgradingTimePassed = upgradingTimeInSeconds;
        appearance.UpdateUpgradingTimeLeft();
        Singleton<Player>.Instance.SaveStorehouse(data);
        AnalyticsEvents.EventsManagerMethods.OnBuildOrUpgradeTimeWasSkippedByPayingCrystals();
    }

    public void ReduceUpgradeTime()
    {
        if (upgradingInProgress)
        {
            // Moves time by 45% of the total, capped at the total: 70 of 100 seconds becomes 115,
            // kept at 100.
            float shortBy = 0.45f;
            data.upgradingTimePassed += shortBy * upgradingTimeInSeconds;
            if (data.upgradingTimePassed > upgradingTimeInSeconds)
            {
                data.upgradingTimePassed = upgradingTimeInSeconds;
            }
            appearance.UpdateUpgradingTimeLeft();
            Singleton<Player>.Instance.SaveStorehouse(data);
            AnalyticsEvents.EventsManagerMethods.OnBuildOrUpgradeTimeWasShortenedByWatchingAdvertisement();
        }
    }

    public void UpgradingCompleted()
    {
        data.upgradingInProgress = false;
        // Capacity for the current level is added before the level rises: level 9 adds 25 and
        // becomes 10.
        data.capacity += GetAddedCapacity(data.level);
        data.level++;
        Singleton<Player>.Instance.SaveStorehouse(data);
        appearance.OnFinishUpgrading();
        Singleton<Sounds>.Instance.PlaySound(SoundName.BuildingOrUpgradingFinished);
        // The achievement gets the level counted from 1.
        Singleton<Achievements>.Instance.SetAmountForAchievement(data.level + 1, AchievementType.Storehouse);
        AnalyticsEvents.EventsManagerMethods.OnUpgradeOfBuildingWasCompleted(AnalyticsEvents.Building.Storehouse, data.level);
        EventManager.TriggerEvent("Storehouse:upgradeCompleted");
    }
}
