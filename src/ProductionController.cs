using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The stands of the production line, numbered from 1, and the working shift of the game clock.
/// Its saved state is the player's productionControllerData, so SaveStand and GetStandData meet.
/// </summary>
public class ProductionController : Singleton<ProductionController>
{
    public List<Stand> stands;

    /// <summary>
    /// Seconds between two steps of a build or upgrade timer.
    /// </summary>
    public float upgradeAndBuildFrequency = 1f;

    [HideInInspector]
    public bool canShowTutorial;

    [HideInInspector]
    public Shift shift;

    bool shiftWasSet;

    public ProductionControllerData data => Singleton<Player>.Instance.productionControllerData;

    public int numberOfStands => stands.Count;

    void Awake()
    {
        if (stands == null || stands.Count == 0)
        {
            stands = FindObjectsOfType<Stand>().OrderBy(x => x.number).ToList();
        }
    }

    void Start()
    {
        UpdateShift(Singleton<Player>.Instance.dateTime);
        canShowTutorial = true;
    }

    /// <summary>
    /// Called by the OLD local save (GameDataStore) once data.dat is read: the final stand takes its
    /// state from it, then the offline time is worked out.
    /// </summary>
    public void Initialize()
    {
        if (FinalStand.A != null)
        {
            FinalStand.A.Initialize();
        }
        if (OfflineIncomeCalculator.A != null)
        {
            OfflineIncomeCalculator.A.Initialize();
        }
    }

    /// <summary>
    /// Day 6-14, evening 14-22, night 22-6; the workers of the new shift take the stands.
    /// </summary>
    public void UpdateShift(DateTime dateTime)
    {
        Shift newShift = dateTime.Hour >= 6 && dateTime.Hour < 14 ? Shift.Dayshift : dateTime.Hour >= 14 && dateTime.Hour < 22 ? Shift.Eveningshift : Shift.Nightshift;
        if (shiftWasSet && newShift == shift)
        {
            return;
        }
        shift = newShift;
        shiftWasSet = true;
        Singleton<HumanResources>.Instance.AssignWorkersToStands();
        Singleton<TopBar>.Instance.UpdateShift();
    }

    public Stand GetStand(int number)
    {
        return stands.FirstOrDefault(x => x.number == number);
    }

    /// <summary>
    /// Stands built or being built.
    /// </summary>
    public int GetStandsQuantity()
    {
        return stands.Count(x => x.WasBuilt() || x.buildingInProgress);
    }

    public Stand FindNextStandInProductionLine(int number)
    {
        return GetStand(number + 1);
    }

    /// <summary>
    /// A stand takes the part of the stand before it when it is free and ready for work.
    /// </summary>
    public bool SubassemblyCanBeMoved(Stand stand)
    {
        return stand.WasBuilt() && stand.IsReadyForSubassembly();
    }

    /// <summary>
    /// The first stand is on offer from the start, each next one once the stand before it was built.
    /// </summary>
    public StandState GetDefaultStandState(int standId)
    {
        if (standId == 1)
        {
            return StandState.Available;
        }
        StandData previous;
        if (data.stands.TryGetValue(standId - 1, out previous) && previous.state != StandState.Available && previous.state != StandState.Hidden && previous.state != StandState.Building && previous.state != StandState.None)
        {
            return StandState.Available;
        }
        return StandState.Hidden;
    }

    public Stand GetStandWhichRequiresRepair()
    {
        return stands.FirstOrDefault(x => x.WasBuilt() && x.StandWillSoonRequireMaintenance());
    }

    public void UpdateQuickButtonsForAllStands()
    {
        foreach (Stand stand in stands)
        {
            stand.appearance.UpdateQuickButtons();
        }
    }

    public void UpdateRemnantTimeAndProgresBarForAllStands()
    {
        foreach (Stand stand in stands)
        {
            stand.UpdateProgressbar();
        }
    }

    public void PremiumCarBarRefresh()
    {
        Singleton<CarSeller>.Instance.StartSellingNextCar();
    }

    /// <summary>
    /// After a stand was built the next one is offered, and the line is noted once all are built.
    /// </summary>
    public void OnStandWasBuilt(Stand stand)
    {
        stand.StartCoroutine(stand.CheckStates(0f));
        Stand next = FindNextStandInProductionLine(stand.number);
        if (next != null && next.state == StandState.Hidden)
        {
            next.ChangeState(StandState.Available);
        }
        if (stand.number == 2)
        {
            Singleton<Tutorial>.Instance.TryToShow(TutorialStep.BuildingOfStand2, null, 0f);
        }
        else if (stand.number == 3)
        {
            Singleton<Tutorial>.Instance.TryToShow(TutorialStep.BuildingOfStand3, null, 0f);
        }
        if (!data.allStandsWereBuilt && stands.All(x => x.WasBuilt()))
        {
            data.allStandsWereBuilt = true;
            Singleton<Player>.Instance.SaveProductionController(data);
            Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.ProductionLine);
            Singleton<Tutorial>.Instance.TryToShow(TutorialStep.WholeProductionLineWasBuilt, null, 0f);
        }
    }
}
