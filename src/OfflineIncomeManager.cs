/*
 * Credits the player for time away from the game. A frame after Start it reads the offline
 * seconds. Past the threshold, it builds a copy of the parking, storehouse, stands, workers and
 * power-ups, and runs OfflineIncome over that copy. It then writes the results back to the real
 * objects and shows the income panel. The pending income is saved until OnIncomePanelWasClosed
 * clears it, so if the game is quit with the panel open, the income is shown again and summed on
 * the next start. speedUpOn is true while that panel is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Production_line.OfflineIncome;
using Production_line.OfflineIncome;
using UnityEngine;

public class OfflineIncomeManager : Singleton<OfflineIncomeManager>
{
    public static float timeScale = 1f;

    // Pauses of this many seconds or less give no panel.
    public int minOfflineTimeInSeconds = 10;

    /// <summary>
    /// Pending income state; null until the first frame after Start.
    /// </summary>
    private OfflineIncomeManagerData data;
    private bool speedUpOn;

    private void Start()
    {
        // The line, the parking and the storehouse load their saves in their own Start, so the
        // offline time is applied a frame later.
        StartCoroutine(ApplyOfflineTime());
    }

    private IEnumerator ApplyOfflineTime()
    {
        yield return null;
        data = Singleton<Player>.Instance.offlineIncomeManagerData ?? new OfflineIncomeManagerData();
        int offlineSeconds = Convert.ToInt32(Singleton<SaveGame>.Instance.GetOfflineTime());
        // Only a pause longer than minOfflineTimeInSeconds earns income. After a shorter one, an
        // income not yet taken is shown again with nothing added; otherwise Tasks.OnStart runs at
        // once.
        if (offlineSeconds > minOfflineTimeInSeconds)
        {
            CalculateOfflineIncome(offlineSeconds);
        }
        else if (!data.incomeWasTaken)
        {
            ShowPanel(0, 0, 0);
        }
        else
        {
            Singleton<Tasks>.Instance.OnStart();
        }
    }

    public bool isSpeedUpOn()
    {
        return speedUpOn;
    }

    /// <summary>
    /// Runs the offline model and applies its results. Production and research are capped at the
    /// raw-material limit: with a 3-hour limit and 5 hours away, workingSeconds is 10800 of 18000.
    /// Upgrades, stands, power-up bonuses and the player's time get the full 18000.
    /// </summary>
    public void CalculateOfflineIncome(int offlineSeconds)
    {
        // The boxes of raw materials hold the line's work for some hours only.
        int workingSeconds = Math.Min(offlineSeconds, Singleton<RawMaterials>.Instance.GetMaxOfflineTimeInHours() * 3600);
        ProductionConfiguration configuration = GetProductionConfiguration();
        OfflineIncome offlineIncome = Singleton<OfflineIncome>.Instance;
        // The model works on the copies in configuration and keeps its own counts such as
        // ProducedCarsForTask and WorkerExpenses, which the steps below carry back to the real
        // objects.
        long income = offlineIncome.Calculate(configuration, workingSeconds, Singleton<Player>.Instance.dateTime);

        Singleton<Parking>.Instance.OnOfflineIncomeWasCalculated(configuration.Parking);
        Singleton<CarSeller>.Instance.OnOfflineIncomeWasCalculated();
        // Parking and storehouse upgrades in progress advance by the full time away, not the
        // capped working time.
        StartCoroutine(Singleton<Parking>.Instance.TryToAddOfflineTimeForUpgrading(0f, offlineSeconds));
        if (Singleton<Storehouse>.Instance.upgradingInProgress)
        {
            Singleton<Storehouse>.Instance.upgradingTimePassed += offlineSeconds;
        }
        foreach (Stand stand in Singleton<ProductionController>.Instance.stands)
        {
            stand.StartCoroutine(stand.Online(0f, offlineSeconds));
        }
        // The stands wore out as the model made their units (a maintenance man repaired them there).
        foreach (OfflineStand worn in configuration.Stands)
        {
            Stand stand = Singleton<ProductionController>.Instance.GetStand(worn.Id);
            // Only stands whose count changed are touched. A stand that reached its maximum
            // durability becomes Broken; the others keep their state.
            if (worn.GetUnitsProduced() != stand.unitsProduced)
            {
                stand.data.unitsProduced = worn.GetUnitsProduced();
                stand.ChangeState(stand.unitsProduced >= stand.GetDurabilityMax() ? StandState.Broken : stand.state);
            }
        }
        // The storehouse copy's remaining materials replace the real stock and are saved.
        SaveRawMaterials(configuration.Storehouse);
        CarInformation producedCar = Singleton<Production>.Instance.currentlyManufacturedCar;
        // Each car the model counted toward the task is reported to Tasks one by one, as the car
        // currently being manufactured.
        for (int i = 0; i < offlineIncome.ProducedCarsForTask; i++)
        {
            Singleton<Tasks>.Instance.CarWasBuilt(producedCar);
        }
        Singleton<Scientists>.Instance.GetAndAddPointsInOfflineTime(workingSeconds);
        Singleton<PowerupBonuses>.Instance.AddOfflineTime(offlineSeconds);
        Singleton<Player>.Instance.AddOflineTime(offlineSeconds);

        // WorkerExpenses is what the model paid in wages over the run, shown beside the income.
        ShowPanel(offlineSeconds, income, offlineIncome.WorkerExpenses);
    }

    private void ShowPanel(int offlineSeconds, long income, int workerWages)
    {
        // An income not taken before the game was closed is shown again with the new one.
        if (!data.incomeWasTaken)
        {
            income += data.income;
            workerWages += data.workerWages;
            offlineSeconds += data.offlineSeconds;
        }

        // Wages above the income are taken from the player's money, as on payday.
        if (workerWages > income)
        {
            // With an income of 500 and wages of 800, 300 is taken from the player's money and the
            // wages become 500, so the panel shows 0 income and 500 wages.
            Player.SubtractMoney(workerWages - income);
            workerWages = (int) income;
        }

        // The data is saved before the panel appears, so quitting without closing the panel keeps
        // the income for the next start.
        data.incomeWasTaken = false;
        data.income = income;
        data.workerWages = workerWages;
        data.offlineSeconds = offlineSeconds;
        Singleton<Player>.Instance.SaveOfflineIncomeManager(data);

        speedUpOn = true;
        Singleton<OfflineIncomePanel>.Instance.ShowPanel(offlineSeconds);
        Singleton<OfflineIncomePanel>.Instance.SetIncomeAndWorkerWages(Convert.ToUInt64(income - workerWages), Convert.ToUInt64(workerWages));
    }

    /// <summary>
    /// Ends the speed-up and replaces the pending income with fresh data, saved at once.
    /// </summary>
    public void OnIncomePanelWasClosed()
    {
        speedUpOn = false;
        data = new OfflineIncomeManagerData();
        Singleton<Player>.Instance.SaveOfflineIncomeManager(data);
    }

    /// <summary>
    /// Builds the offline model's copy of the line. It takes the parking with its parked cars and
    /// the five raw materials. For each stand it takes whether it is built, its upgrade time left,
    /// its accuracy as a fraction (95 becomes 0.95), its units produced and its durability. Each
    /// worker's stats below 1 are raised to 1, and training dates are passed only while that worker
    /// trains.
    /// </summary>
    private ProductionConfiguration GetProductionConfiguration()
    {
        var parking = new Production_line.OfflineIncome.Parking(Singleton<Parking>.Instance.NumberOfParkingSpots());
        foreach (CarContainer car in Singleton<Parking>.Instance.GetParkingCars())
        {
            parking.ParkCar(car);
        }

        var storehouse = new OfflineStorehouse();
        Player player = Singleton<Player>.Instance;
        // Materials 1 to 5 go in by position; SaveRawMaterials later reads them back as indexes 0
        // to 4 into keys 1 to 5.
        storehouse.AddResources(player.GetRawMaterialQuantity(1), player.GetRawMaterialQuantity(2), player.GetRawMaterialQuantity(3),
            player.GetRawMaterialQuantity(4), player.GetRawMaterialQuantity(5));

        var stands = new List<OfflineStand>();
        foreach (Stand stand in Singleton<ProductionController>.Instance.stands)
        {
            // An upgrading stand passes its seconds left: 600 of 900 passed gives 300. A stand not
            // upgrading passes zero.
            TimeSpan upgradeTimeRemaining = stand.upgradingInProgress
                ? TimeSpan.FromSeconds(stand.upgradingTimeInSeconds - stand.upgradingTimePassed)
                : TimeSpan.Zero;
            stands.Add(new OfflineStand(stand.number, stand.WasBuilt(), upgradeTimeRemaining, stand.GetAccuracy() / 100m,
                stand.unitsProduced, stand.GetDurabilityMax()));
        }

        var workers = new List<AssemblyWorker>();
        foreach (Worker worker in HumanResources.data.workers)
        {
            workers.Add(new AssemblyWorker((WorkerShift) worker.shift, Math.Max(1, worker.characteristics.accuracy),
                Math.Max(1, worker.characteristics.speed), Math.Max(1, worker.characteristics.strength), null,
                worker.trains ? worker.training.startDate : (DateTime?) null,
                worker.trains ? worker.training.endDate : (DateTime?) null, worker.IsMaintenancePerson()));
        }

        var configuration = new ProductionConfiguration(
            workers,
            WagesOfOfflineTime,
            parking,
            new Car(Singleton<Production>.Instance.currentlyManufacturedCar.carType),
            storehouse,
            stands,
            subassemblies: Singleton<Subassemblies>.Instance.data.subassemblies.ToList(),
            taskTimeLeft: Singleton<Tasks>.Instance.GetTaskTimeLeft(true));
        configuration.SetPowerUpManager(new PowerUpManager(GetPowerUps()));
        return configuration;
    }

    /// <summary>
    /// The bought bonuses and upgrades last the whole time away; a roe power-up only for the time it
    /// has left.
    /// </summary>
    private List<IPowerUp> GetPowerUps()
    {
        PowerupsController powerupsController = Singleton<PowerupsController>.Instance;
        decimal moreExpensiveCars = (decimal) powerupsController.GetMoreExpensiveCarsFactor();
        decimal fasterCarsSelling = (decimal) powerupsController.GetFasterCarsSellingFactor();
        const long price = 1000000;
        // A round million priced through CarSeller gives the overall price factor, and dividing by
        // moreExpensiveCars takes the roe part out. For example, 1,500,000 with a roe factor of
        // 1.2 gives 1.25, which becomes an EarningPowerUp of 0.25.
        decimal earnings = Singleton<CarSeller>.Instance.GetCarOrSubassemblyPrice(price) / (decimal) price / moreExpensiveCars;
        decimal selling = (decimal) (Singleton<Bonuses>.Instance.GetSpeedingUpCarSales() *
                                     Singleton<CompanyUpgrades>.Instance.GetUpgradeMultiplier(CompanyUpgradeType.FasterCarSelling, false));

        var powerUps = new List<IPowerUp>
        {
            new EarningPowerUp(earnings - 1),
            new FasterCarSellingPowerUp(1 / selling - 1)
        };
        // The saved roe time is rounded to whole seconds; the roe power-ups apply only when the
        // bonus is active and time is left.
        int roeSecondsLeft = Convert.ToInt32(SaveGame.GetFloat("roeBonusTimeLeft", 0));
        if (PowerupBonuses.roeBonusIsActive && roeSecondsLeft > 0)
        {
            powerUps.Add(new EarningPowerUp(moreExpensiveCars - 1, roeSecondsLeft));
            powerUps.Add(new FasterCarSellingPowerUp(1 / fasterCarsSelling - 1, roeSecondsLeft));
        }
        return powerUps;
    }

    /// <summary>
    /// The paydays that pass while the player is away are paid from the offline income, so the
    /// workers' paydays move on with them.
    /// </summary>
    private int WagesOfOfflineTime(IDictionary<WorkerShift, TimeSpan> upTimePerShift, int upTimeSeconds)
    {
        return Singleton<HumanResources>.Instance.TakeWagesUntil(Singleton<Player>.Instance.dateTime.AddSeconds(upTimeSeconds));
    }

    /// <summary>
    /// Copies the model's five counts back, index 0 to material 1 through index 4 to material 5,
    /// then saves the storehouse.
    /// </summary>
    private void SaveRawMaterials(OfflineStorehouse storehouse)
    {
        Storehouse realStorehouse = Singleton<Storehouse>.Instance;
        for (int i = 0; i < 5; i++)
        {
            realStorehouse.data.rawMaterials[i + 1] = storehouse.GetResourceCount(i);
        }
        Singleton<Player>.Instance.SaveStorehouse(realStorehouse.data);
    }
}
