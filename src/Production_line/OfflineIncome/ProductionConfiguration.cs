/*
 * Collects the inputs an offline production run reads: workers, parking, the car being produced,
 * storehouse, stands, power-ups, subassemblies and two flags. The constructor replaces each null
 * optional argument with a default (parking built with 10, a Compact car, five stands, an empty
 * power-up manager and a salary-based expense function), so callers pass only what differs. Static
 * factories build an empty setup or one stocked to produce a given car type a set number of times.
 * Time and cost helpers combine the car, the workers on one shift, the last subassembly's upgrade
 * level and power-up bonuses, and the setters swap parts after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Production_line.OfflineIncome;

namespace Production_line.OfflineIncome
{
  public sealed class ProductionConfiguration
  {
    /// <summary>
    /// Receives uptime per shift plus total uptime in seconds and returns expenses as an int; the
    /// default implementation uses only the seconds.
    /// </summary>
    public delegate int WorkerExpenses(IDictionary<WorkerShift, TimeSpan> upTimePerShift, int upTimeSeconds);

    /// <summary>
    /// Public and also replaceable through SetWorkerExpensesFunction.
    /// </summary>
    public WorkerExpenses _workerExpenses;
    /// <summary>
    /// Readonly, so it is fixed at construction, unlike ShouldSellCars, which has a setter.
    /// </summary>
    public readonly bool ShouldProduceCars;
    public bool ShouldSellCars;
    public double TaskTimeLeft;

    public List<AssemblyWorker> Workers { get; set; }

    public Parking Parking { get; private set; }

    public Car ProducedCar { get; private set; }

    public OfflineStorehouse Storehouse { get; private set; }

    public PowerUpManager PowerUpManager { get; private set; }

    public List<SubassemblyData> Subassemblies { get; set; }

    public IEnumerable<OfflineStand> Stands { get; private set; }

    public ProductionConfiguration
    (
      List<AssemblyWorker> workers,
      WorkerExpenses workerExpenses = null,
      Parking parking = null,
      Car producedCar = null,
      OfflineStorehouse storehouse = null,
      IEnumerable<OfflineStand> stands = null,
      bool shouldProduceCars = true,
      bool shouldSellCars = true,
      PowerUpManager powerUpManager = null,
      List<SubassemblyData> subassemblies = null,
      double taskTimeLeft = 0
    )
    {
      Workers = workers;
      // The default is bound to this instance and reads Workers when invoked, so a later
      // SetWorkers changes the expenses it returns.
      _workerExpenses = workerExpenses ?? new WorkerExpenses(DefaultWorkerExpenses);
      Parking = parking ?? new Parking(10);
      ProducedCar = producedCar ?? GetDefaultCar();
      Storehouse = storehouse ?? new OfflineStorehouse();
      Stands = stands ?? GetFullProductionLine();
      ShouldProduceCars = shouldProduceCars;
      ShouldSellCars = shouldSellCars;
      PowerUpManager = powerUpManager ?? PowerUpManager.GetEmptyManager();
      Subassemblies = subassemblies ?? new List<SubassemblyData>();
      TaskTimeLeft = taskTimeLeft;
    }

    public void SetPowerUpManager(PowerUpManager val)
    {
      PowerUpManager = val;
    }

    public void SetStorehouse(OfflineStorehouse val)
    {
      Storehouse = val;
    }

    public void SetParking(Parking val)
    {
      Parking = val;
    }

    public void SetWorkerExpensesFunction(WorkerExpenses func)
    {
      _workerExpenses = func;
    }

    public void SetWorkers(List<AssemblyWorker> workers)
    {
      Workers = workers;
    }

    public void SetStands(IEnumerable<OfflineStand> stands)
    {
      Stands = stands;
    }

    public void SetProducedCar(Car producedCar)
    {
      ProducedCar = producedCar;
    }

    public void SetShouldSellCars(bool val)
    {
      ShouldSellCars = val;
    }

    public static ProductionConfiguration GetEmptyConfiguration(bool shouldProduceCars = false)
    {
      // No workers, so the default expense function returns 0 and every shift's worker bonus is 0.
      return new ProductionConfiguration(
        new List<AssemblyWorker>(),
        shouldProduceCars: shouldProduceCars,
        shouldSellCars: true,
        storehouse: new OfflineStorehouse());
    }

    public static ProductionConfiguration GetConfigurationCapableOfProducingCars(CarType carType, int tapsToProduce = 1)
    {
      // Five identical workers for each of the three shifts, fifteen in all.
      var workers = GenerateCheapestWorkersForAllShifts();
      var storehouse = new OfflineStorehouse();
      // Parking is built with tapsToProduce, and the loop adds one car's resources per tap, so
      // tapsToProduce 3 gives three cars' worth of resources.
      var parking = new Parking(tapsToProduce);
      for (var i = 0; i < tapsToProduce; i++)
        storehouse.AddResourcesForCar(carType);
      var producedCar = new Car(carType, 0);
      return new ProductionConfiguration(
        workers,
        parking: parking,
        storehouse: storehouse,
        producedCar: producedCar
      );
    }

    public static List<AssemblyWorker> GenerateCheapestWorkersForAllShifts()
    {
      var workers = new List<AssemblyWorker>();
      workers.AddRange(GenerateCheapestWorkersForSingleShift(WorkerShift.Morning));
      workers.AddRange(GenerateCheapestWorkersForSingleShift(WorkerShift.Afternoon));
      workers.AddRange(GenerateCheapestWorkersForSingleShift(WorkerShift.Night));
      return workers;
    }

    public static List<AssemblyWorker> GenerateCheapestWorkersForSingleShift(WorkerShift shift)
    {
      var workers = new List<AssemblyWorker>();
      for (var i = 0; i < 5; i++)
        workers.Add(new AssemblyWorker(shift, 1, 1, 1, 100, null, null, false, 1));
      return workers;
    }

    public static IEnumerable<OfflineStand> GetFullProductionLine()
    {
      return GenerateAllBuiltStands();
    }

    public static IEnumerable<OfflineStand> GenerateAllBuiltStands()
    {
      var stands = new List<OfflineStand>();
      for (var i = 0; i < 5; i++)
        stands.Add(new OfflineStand(i, true, TimeSpan.Zero, new decimal(0), 0, 0));
      return stands;
    }

    private static Car GetDefaultCar()
    {
      return new Car(CarType.Compact, 0);
    }

    private IEnumerable<AssemblyWorker> GetAssemblyWorkersForShift(WorkerShift shift)
    {
      // ToList materializes the filter so the salary sums below enumerate a fixed list.
      return Workers.Where(i => i.Shift == shift).ToList();
    }

    private int DefaultWorkerExpenses(IDictionary<WorkerShift, TimeSpan> upTimePerShift, int upTimeSeconds)
    {
      var morningWorkers = GetAssemblyWorkersForShift(WorkerShift.Morning);
      var afternoonWorkers = GetAssemblyWorkersForShift(WorkerShift.Afternoon);
      var nightWorkers = GetAssemblyWorkersForShift(WorkerShift.Night);

      var morningSalaries = morningWorkers.Aggregate(0, (sum, i) => sum + i.GetSalary());
      var afternoonSalaries = afternoonWorkers.Aggregate(0, (sum, i) => sum + i.GetSalary());
      var nightSalaries = nightWorkers.Aggregate(0, (sum, i) => sum + i.GetSalary());

      // Integer division keeps whole weeks only: 1,209,599 seconds gives 1 week, and anything
      // under 604,800 gives 0 and no expenses.
      var weeks = upTimeSeconds / 60 / 60 / 24 / 7;
      var expenses = 0;
      expenses += morningSalaries * weeks;
      expenses += afternoonSalaries * weeks;
      expenses += nightSalaries * weeks;
      return expenses;
    }

    public bool IsAnyStandUpgrading()
    {
      // Any returns false when Stands is empty.
      return Stands.Any(i => i.IsUpgrading());
    }

    public bool AreAllStandsBuilt()
    {
      // All returns true when Stands is empty.
      return Stands.All(i => i.IsBuilt());
    }

    public float GetTimeNeededToProduceCar(WorkerShift shift)
    {
      // Turns the power-up bonus into a multiplier; a bonus of 0.2 gives 0.8.
      var TimeImprovementBonus = new decimal(1) - PowerUpManager.GetTotalFasterCarProductionBonus();
      // The stand count starts at 5 and drops by the last subassembly's upgradeLevel. With 12
      // seconds per stand this gives 60 seconds with no subassemblies, or 36 seconds when the last
      // level is 2.
      int oneCarTapsInSeconds = ProducedCar.SecondsToProducePerStand * (Subassemblies.Count() == 0 ? 5 : 5 - Subassemblies.Last().upgradeLevel);
      var workerProductionBonuses = GetWorkersPerTapSecondsImprovement(shift);
      // Integer division truncates, so 60 gives 20 but 61 also gives 20.
      var subassemblyStand = oneCarTapsInSeconds / 3;
      var tapsNeeded = 3;
      // The worker bonus is subtracted from the three taps. A bonus of 0.1 gives 2.9 × 20 = 58
      // seconds, and the 0.8 multiplier then brings it to 46.4 seconds.
      var timeNeeded = (tapsNeeded - workerProductionBonuses) * subassemblyStand;
      return (float)(timeNeeded * TimeImprovementBonus);
    }

    public decimal GetWorkersPerTapSecondsImprovement(WorkerShift shift)
    {
      // With no workers on this shift, this returns zero, which also keeps the average below
      // from dividing by zero.
      var shiftWorkers = Workers.Where(i => i.Shift == shift).ToList();
      if (shiftWorkers.Count == 0)
        return new decimal(0);
      var speed = shiftWorkers
        .Sum(i => i.SpeedStat);
      // Only the given shift's speed is summed, and it is divided by that shift's headcount.
      // For example, five morning workers with speed 1 give an average of 1 and a bonus of 0.1.
      var averageSpeed = (double)speed / shiftWorkers.Count;
      // Each point of average speed takes a tenth of a tap off in GetTimeNeededToProduceCar.
      var percentBonus = averageSpeed / 10;

      return Convert.ToDecimal(percentBonus);
    }

    public TimeSpan GetLongestUpgradeTime()
    {
      // Starting from zero means that an empty Stands, or stands with no remaining upgrade time,
      // returns TimeSpan.Zero.
      var upgradeTime = TimeSpan.Zero;
      foreach (var stand in Stands)
      {
        var standUpgradeTime = stand.UpgradeTimeRemaining;
        if (standUpgradeTime > upgradeTime)
        {
          upgradeTime = standUpgradeTime;
        }
      }
      return upgradeTime;
    }
  }
}
