using System.Collections;
using UnityEngine;

/// <summary>
/// A stand of the production line: built and upgraded on a timer, it works the part that arrives
/// on it (a tap a oneTapDuration by its worker, or the player's taps) and hands it on.
/// Its saved state is StandData, under its number.
/// </summary>
public partial class Stand : MonoBehaviour
{
    public int number;
    public string standName;
    public string description;
    public StandAppearance appearance;

    public long buildingPrice;
    public float buildingTimeInSeconds;
    public int maxLevel = 20;
    public float oneTapDuration = 3f;
    public int clicksToRepair = 1;
    public int durablityMin = 40;
    public int durabilityMax = 50;
    public int durabilityMinAddedAfterUpgrade = 5;
    /// <summary>
    /// GetDurabilityMin() at the last level: 40 + 19 upgrades of 5.
    /// </summary>
    public int durablityMinMaximumValue = 135;
    public int accuracy = 10;
    public int accuracyAddedAfterUpgrade = 2;

    [HideInInspector]
    public StandData data = new StandData();

    [HideInInspector]
    public Subassembly subassembly;

    [HideInInspector]
    public Worker worker;

    [HideInInspector]
    public PayButton payButton;

    [HideInInspector]
    public int skipCrystalsMaxPrice;

    int A;
    bool isCompleteUpgradingCalled;
    bool workerIsWorking;
    long materialsPriceOfSubassembly;
    float tapPower;

    [HideInInspector]
    public StandState state => data.state;
    [HideInInspector]
    public int level => data.level;
    [HideInInspector]
    public bool buildingInProgress => data.buildingInProgress;
    [HideInInspector]
    public bool upgradingInProgress => data.upgradingInProgress;
    [HideInInspector]
    public float upgradingTimePassed => data.upgradingTimePassed;
    [HideInInspector]
    public float upgradingTimeInSeconds => data.upgradingTimeInSeconds;
    [HideInInspector]
    public int unitsProduced => data.unitsProduced;
    [HideInInspector]
    public int productionTapsNeeded => tapsNeededSet > 0 ? tapsNeededSet : subassembly == null ? 0 : subassembly.GetTapsNeeded();
    int tapsNeededSet;

    public void SetProductionTapsNeeded(int taps)
    {
        tapsNeededSet = taps;
    }

    /// <summary>
    /// Units of its raw material the stand takes for one part, as the OLD car window (Samochod) sets
    /// them; 0 = the amount of the car in production (Storehouse.GetMaterialsNeeded).
    /// </summary>
    [HideInInspector]
    public int materialsNeeded;
    [HideInInspector]
    public long upgradingPrice => Singleton<UpgradeTimeAndPrice>.Instance.GetStandUpgradePrice(level + 1);

    void Start()
    {
        data = Singleton<Player>.Instance.GetStandData(number);
        StartCoroutine(BuildingContinueManager(0f));
        StartCoroutine(WorkContinueManager(0.5f));
        StartCoroutine(CheckStates(0.5f));
    }

    void OnMouseDown()
    {
        if (state == StandState.Production && subassembly != null && productionTaps < productionTapsNeeded)
        {
            Singleton<EarningsAnimatorManager>.Instance.AddTapBonusIncome(subassembly.carInformation.MinPrice());
            // The player's tap counts one and the bought tap power; a fraction of it waits for the next tap.
            for (tapPower += 1 + Singleton<Bonuses>.Instance.GetPlayersTapingPower() + Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.PlayersTapingPower); tapPower >= 1; tapPower--)
            {
                InstantTap(false);
            }
            Singleton<Tutorial>.Instance.TryToHide(TutorialStep.RawMaterialAtStand);
            Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.Tap);
        }
    }

    public bool WasBuilt()
    {
        return state != StandState.None && state != StandState.Hidden && state != StandState.Available && state != StandState.Building;
    }

    public bool IsFirstStand()
    {
        return number == 1;
    }

    /// <summary>
    /// The look of the stand changes every five levels, as its lamp moves (StandAppearance.SetLampPosition).
    /// </summary>
    public int GetBuildingEra()
    {
        return (level + 1) / 5;
    }

    public bool IsReadyForSubassembly()
    {
        return state == StandState.Ready && subassembly == null;
    }

    public int GetAccuracy()
    {
        return accuracy + level * accuracyAddedAfterUpgrade + Singleton<Bonuses>.Instance.GetAddedWorkStationQuality();
    }

    public int GetDurabilityMin()
    {
        return durablityMin + level * durabilityMinAddedAfterUpgrade;
    }

    /// <summary>
    /// The units a stand makes before it breaks: durabilityMax at level 0, rising with the level as
    /// GetDurabilityMin() does, so that the warning always comes first.
    /// </summary>
    public int GetDurabilityMax()
    {
        return durabilityMax + level * durabilityMinAddedAfterUpgrade;
    }

    /// <summary>
    /// The building time with the bonus, as SetFinalBuildingTime will fix it when building starts.
    /// </summary>
    public float GetBuildingTimeSec()
    {
        return buildingTimeInSeconds * Singleton<Bonuses>.Instance.GetReduceConstrucionTime();
    }

    /// <summary>
    /// The chance of a perfect part, in percent, that an accuracy gives (a part comes out perfect
    /// when Random.Range(0, 100) falls under it).
    /// </summary>
    public int PrecyzjaUlepszenie(int accuracy)
    {
        return Mathf.Clamp(accuracy, 0, 100);
    }

    public int RepairClicksRequired()
    {
        return clicksToRepair - A;
    }

    public void ChangeState(StandState newState)
    {
        data.state = newState;
        appearance.VisualizeState(true);
        Singleton<Player>.Instance.SaveStand(number, data);
    }

    /// <summary>
    /// The first stand takes a new part from the storehouse, any other the part waiting on the
    /// stand before it.
    /// </summary>
    public void NextSubassembly()
    {
        if (!IsReadyForSubassembly())
        {
            return;
        }
        if (IsFirstStand())
        {
            Singleton<Subassemblies>.Instance.CreateSubassembly();
        }
        else
        {
            MoveComponentFromPreviousStand();
        }
    }

    public void MoveComponentFromPreviousStand()
    {
        Stand previous = Singleton<ProductionController>.Instance.GetStand(number - 1);
        if (previous != null)
        {
            previous.TryToPassOnSubassembly();
        }
    }

    /// <summary>
    /// A finished part that found the next stop busy goes on once it is free.
    /// </summary>
    public void TryToPassOnSubassembly()
    {
        if (subassembly != null && productionTaps >= productionTapsNeeded && subassembly.UpgradeCompleted(false, 0))
        {
            SubassemblyLeft();
        }
    }

    public void SubassemblyArrived(Subassembly arrivedSubassembly, bool isProductionUpgrade)
    {
        subassembly = arrivedSubassembly;
        data.productionTaps = 0;
        materialsPriceOfSubassembly = Singleton<Storehouse>.Instance.GetPriceForBuyingMaterials(number, Singleton<Storehouse>.Instance.GetMaterialsNeeded(number), true);
        data.state = StandState.Production;
        Singleton<Storehouse>.Instance.SubstractRawMaterialsFromStand(number, Singleton<Storehouse>.Instance.GetMaterialsNeeded(number));
        appearance.VisualizeState(true);
        appearance.ShowProgressbar();
        UpdateProgressbar();
        Singleton<Player>.Instance.SaveStand(number, data);
        StartAnimationOfProductionLine();
        if (worker == null)
        {
            Singleton<Tutorial>.Instance.TryToShow(TutorialStep.RawMaterialAtStand, () => StartCoroutine(Singleton<Tutorial>.Instance.ShowStandWorkAnimation(appearance)), 0f);
        }
    }

    public void ContinueWorkOfProductionLine()
    {
        if (subassembly == null)
        {
            return;
        }
        materialsPriceOfSubassembly = Singleton<Storehouse>.Instance.GetPriceForBuyingMaterials(number, Singleton<Storehouse>.Instance.GetMaterialsNeeded(number), true);
        appearance.ShowProgressbar();
        UpdateProgressbar();
        if (productionTaps >= productionTapsNeeded)
        {
            TryToFinishWorkOfWorker();
        }
        else
        {
            StartAnimationOfProductionLine();
        }
    }

    bool CanWorkerWork()
    {
        return !workerIsWorking && state == StandState.Production && subassembly != null && productionTaps < productionTapsNeeded;
    }

    IEnumerator WorkOfWorker()
    {
        workerIsWorking = true;
        while (subassembly != null && state == StandState.Production && productionTaps < productionTapsNeeded && worker != null && !worker.trains)
        {
            float tapDuration = oneTapDuration * EnergyMultiplier() * PerkSpeedAtOneShiftMultiplier() * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.ProductionLine) * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.StorehouseWorkTime) * Singleton<Bonuses>.Instance.GetReduceTimeOfProductPreparationInStorehouse();
            if (Singleton<OfflineIncomeManager>.Instance.isSpeedUpOn())
            {
                yield return new WaitForSeconds((productionTapsNeeded - productionTaps) * tapDuration / OfflineIncomeManager.timeScale);
                while (subassembly != null && state == StandState.Production && productionTaps < productionTapsNeeded)
                {
                    InstantTap(true);
                }
            }
            else
            {
                yield return new WaitForSeconds(tapDuration);
                if (worker != null && !worker.trains && subassembly != null && state == StandState.Production)
                {
                    InstantTap(true);
                }
            }
        }
        workerIsWorking = false;
        TryToFinishWorkOfWorker();
    }

    /// <summary>
    /// A tired worker taps slower: with half his energy left a tap takes one and a half times longer.
    /// </summary>
    float EnergyMultiplier()
    {
        return 2f - Mathf.Clamp01(worker.energy);
    }

    /// <summary>
    /// A worker's speed perk shortens his taps by its percent on its shift.
    /// </summary>
    float PerkSpeedAtOneShiftMultiplier()
    {
        if (worker.perkSpeedAtOneShift.shift == (int)Singleton<ProductionController>.Instance.shift)
        {
            return 1f - worker.perkSpeedAtOneShift.percent / 100f;
        }
        return 1f;
    }

    void InstantTap(bool byWorker)
    {
        if (subassembly == null || productionTaps >= productionTapsNeeded)
        {
            return;
        }
        data.productionTaps++;
        UpdateProgressbar();
        if (!byWorker)
        {
            appearance.progressbar.StartAnimation();
        }
        if (productionTaps >= productionTapsNeeded)
        {
            TryToFinishWorkOfWorker();
        }
    }

    public void UpdateProgressbar()
    {
        if (subassembly != null && productionTapsNeeded > 0)
        {
            appearance.progressbar.SetValue(100f * productionTaps / productionTapsNeeded);
        }
    }

    /// <summary>
    /// The part is done when its taps are: with the stand's and worker's accuracy it may come out
    /// perfect, then it goes on if the next stop is free.
    /// </summary>
    public void TryToFinishWorkOfWorker()
    {
        if (subassembly == null)
        {
            if (worker != null)
            {
                appearance.workerAnimation.StopWorkingAnimation();
            }
            return;
        }
        if (productionTaps < productionTapsNeeded || workerIsWorking && worker != null && !worker.trains)
        {
            return;
        }
        if (subassembly.upgradeLevel < number)
        {
            if (worker != null)
            {
                appearance.workerAnimation.StopWorkingAnimation();
            }
            data.unitsProduced++;
            Singleton<Tutorial>.Instance.TryToShow(TutorialStep.StandFinishedProduction, null, 0f);
            if (StandWillSoonRequireMaintenance())
            {
                Singleton<MaintenancePerson>.Instance.TryToMoveToStand(this);
            }
            subassembly.data.upgradeLevel = number;
            int workerAccuracy = worker == null ? 0 : worker.characteristics.accuracy;
            bool isProductionUpgrade = Random.Range(0, 100) < GetAccuracy() + workerAccuracy;
            if (isProductionUpgrade)
            {
                StartCoroutine(appearance.PlayPerfectSubassemblyAnimation());
            }
            if (unitsProduced >= GetDurabilityMax())
            {
                data.state = StandState.Broken;
            }
            Singleton<Player>.Instance.SaveStand(number, data);
            if (subassembly.UpgradeCompleted(isProductionUpgrade, materialsPriceOfSubassembly))
            {
                SubassemblyLeft();
            }
            else
            {
                appearance.VisualizeState(true);
            }
        }
    }

    void SubassemblyLeft()
    {
        subassembly = null;
        data.productionTaps = 0;
        appearance.HideProgressbar();
        if (state != StandState.Broken && state != StandState.Upgrading)
        {
            data.state = Singleton<Storehouse>.Instance.IsThereEnoughMaterials(number) ? StandState.Ready : StandState.NoMaterials;
        }
        appearance.VisualizeState(true);
        Singleton<Player>.Instance.SaveStand(number, data);
        NextSubassembly();
    }

    public void RepairCompleted()
    {
        A = 0;
        data.unitsProduced = 0;
        if (state == StandState.Broken)
        {
            data.state = subassembly != null ? StandState.Production : Singleton<Storehouse>.Instance.IsThereEnoughMaterials(number) ? StandState.Ready : StandState.NoMaterials;
        }
        appearance.VisualizeState(true);
        Singleton<Player>.Instance.SaveStand(number, data);
        if (subassembly != null)
        {
            TryToPassOnSubassembly();
        }
        ContinueWorkOfProductionLine();
        NextSubassembly();
    }

    public void StartBuilding()
    {
        data.buildingInProgress = true;
        data.buildingTimePassed = 0f;
        SetFinalBuildingTime();
        ChangeState(StandState.Building);
        ContinueBuilding();
        Singleton<Sounds>.Instance.PlaySound(SoundName.BuildingOrUpgradingStarted);
    }

    public void StartUpgrading()
    {
        data.upgradingInProgress = true;
        data.upgradingTimePassed = 0f;
        data.upgradingTimeInSeconds = Singleton<UpgradeTimeAndPrice>.Instance.GetStandUpgradeTime(level + 1) * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.StandUpgradeTime);
        Player.SubtractMoney(upgradingPrice);
        ChangeState(StandState.Upgrading);
        ContinueUpgrading();
        Singleton<Sounds>.Instance.PlaySound(SoundName.BuildingOrUpgradingStarted);
    }

    void ContinueUpgrading()
    {
        isCompleteUpgradingCalled = false;
        StartCoroutine(appearance.UpdateUpgradingUI());
        StartCoroutine(UpgradingProccess());
    }

    void UpgradingCompleted()
    {
        data.upgradingInProgress = false;
        data.level++;
        data.state = subassembly != null ? StandState.Production : Singleton<Storehouse>.Instance.IsThereEnoughMaterials(number) ? StandState.Ready : StandState.NoMaterials;
        StartCoroutine(appearance.DestroyTimerContainer());
        Destroy(appearance.buildingAndUpgradingAnimationContainer);
        appearance.VisualizeState(true);
        appearance.UpdateAppearance();
        StartCoroutine(appearance.ShowParticlesOfCompleting());
        Singleton<Player>.Instance.SaveStand(number, data);
        Singleton<Sounds>.Instance.PlaySound(SoundName.BuildingOrUpgradingFinished);
        // The highest stand counts, as levels are stored from 0.
        Singleton<Achievements>.Instance.SetAmountForAchievement(System.Linq.Enumerable.Max(Singleton<ProductionController>.Instance.stands, x => x.level) + 1, AchievementType.Stand);
        AnalyticsEvents.EventsManagerMethods.OnUpgradeOfBuildingWasCompleted(GetStand(), level);
        ContinueWorkOfProductionLine();
        NextSubassembly();
        EventManager.TriggerEvent("Stand:upgradeCompleted");
    }

    /// <summary>
    /// Finishes the running building now (the OLD timer label, SprawdzBrakCzasu, when no time is left).
    /// </summary>
    public void ZakonczBudowe()
    {
        if (buildingInProgress)
        {
            BuildingFinished();
        }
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
        // Crystals are charged only while something runs; with too few nothing is skipped.
        if ((!buildingInProgress && !upgradingInProgress) || !Player.SubtractCrystals(payButton.price))
        {
            return;
        }
        if (buildingInProgress)
        {
            data.buildingTimePassed = finalBuildingTimeInSeconds;
            appearance.UpdateBuildingTimeLeft();
        }
        else if (upgradingInProgress)
        {
            data.upgradingTimePassed = upgradingTimeInSeconds;
            appearance.UpdateUpgradingTimeLeft();
        }
        Singleton<Player>.Instance.SaveStand(number, data);
        AnalyticsEvents.EventsManagerMethods.OnBuildOrUpgradeTimeWasSkippedByPayingCrystals();
    }

    public void ReduceUpgradeTime()
    {
        float shortBy = 0.45f;
        if (buildingInProgress)
        {
            data.buildingTimePassed = Mathf.Min(finalBuildingTimeInSeconds, data.buildingTimePassed + shortBy * finalBuildingTimeInSeconds);
            appearance.UpdateBuildingTimeLeft();
        }
        else if (upgradingInProgress)
        {
            data.upgradingTimePassed = Mathf.Min(upgradingTimeInSeconds, data.upgradingTimePassed + shortBy * upgradingTimeInSeconds);
            appearance.UpdateUpgradingTimeLeft();
        }
        Singleton<Player>.Instance.SaveStand(number, data);
        AnalyticsEvents.EventsManagerMethods.OnBuildOrUpgradeTimeWasShortenedByWatchingAdvertisement();
    }

    float WorkForBuildingInSeconds()
    {
        return finalBuildingTimeInSeconds - buildingTimePassed;
    }

    IEnumerator UpdateSmoke()
    {
        yield return new WaitForSeconds(1f);
        appearance.UpdateAppearance();
    }
}
