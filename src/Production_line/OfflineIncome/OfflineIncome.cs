/*
 * Simulates the production line over a span of real seconds. Each loop step is one real second and
 * maps to game time through the player's acceleration. Calculate resets its counters and walks the
 * seconds. It starts a car when a shift works and materials suffice, parks the finished car when
 * there is room, sells from the parking on a timer and ticks power-ups. Worker expenses come from
 * each shift's working time at the end. The results stay in the properties until the next
 * Calculate. HowManyTimesMaterialsWereSubtractedForLastSubassembly reads the configuration kept
 * from the last run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Production_line.OfflineIncome;

namespace Production_line.OfflineIncome
{
    public class OfflineIncome : Singleton<OfflineIncome>
    {
        public static float lowerPriceMultiplier = 0.5f;

        /// <summary>
        /// One real second per loop step; gameSecondsInStep is that second in game time.
        /// </summary>
        private const int step = 1;

        private ProductionConfiguration configuration;

        public long Income { get; private set; }
        public int WorkerExpenses { get; private set; }
        public int ProducedCars { get; private set; }
        public int SoldCars { get; private set; }
        public int ProducedCarsForTask { get; private set; }

        /// <summary>
        /// With acceleration 60, 10 real seconds give 600 game seconds.
        /// </summary>
        public static decimal GetSecondsInGame(int seconds)
        {
            return seconds * (decimal) Singleton<Player>.Instance.acceleration;
        }

        public int HowManyTimesMaterialsWereSubtractedForLastSubassembly()
        {
            // Returns 0 before any Calculate. It also returns 0 after a run that started a car,
            // since that run empties Subassemblies.
            if (configuration == null || configuration.Subassemblies.Count == 0)
                return 0;
            return configuration.Subassemblies.Last().upgradeLevel;
        }

        /// <summary>
        /// Hours 6–13 are Morning, 14–21 Afternoon, and 22–5 Night.
        /// </summary>
        public static WorkerShift GetShift(DateTime dateTime)
        {
            if (dateTime.Hour >= 6 && dateTime.Hour < 14)
                return WorkerShift.Morning;
            if (dateTime.Hour >= 14 && dateTime.Hour < 22)
                return WorkerShift.Afternoon;
            return WorkerShift.Night;
        }

        /// <summary>
        /// Runs the line for the given real seconds, second by second, from the game date the player
        /// left at: cars are built while the shift has workers, the storehouse has materials and the
        /// parking has room, and parked cars are sold oldest first.
        /// </summary>
        public long Calculate(ProductionConfiguration configuration, int seconds, DateTime gameDateTime)
        {
            this.configuration = configuration;
            Income = 0;
            WorkerExpenses = 0;
            ProducedCars = 0;
            SoldCars = 0;
            ProducedCarsForTask = 0;

            var upTimePerShift = new Dictionary<WorkerShift, TimeSpan>
            {
                {WorkerShift.Morning, TimeSpan.Zero},
                {WorkerShift.Afternoon, TimeSpan.Zero},
                {WorkerShift.Night, TimeSpan.Zero}
            };
            var gameSecondsInStep = GetSecondsInGame(step);
            // No car is started or advanced until the loop's real second reaches the longest
            // upgrade time.
            var upgradeSeconds = configuration.GetLongestUpgradeTime().TotalSeconds;
            var canProduce = configuration.ShouldProduceCars && configuration.AreAllStandsBuilt();

            // These carry over between steps, so one car may take many steps and wait for parking
            // space.
            float productionTimeLeft = 0f;
            bool carInProduction = false;
            bool carIsFinished = false;
            decimal sellingTimePassed = 0;

            for (int second = 0; second < seconds; second += step)
            {
                // With acceleration 2, the step at second 3 is 6 game seconds after the start
                // date.
                DateTime date = gameDateTime.AddSeconds((double) (gameSecondsInStep * second / step));
                WorkerShift shift = GetShift(date);

                if (canProduce && second >= upgradeSeconds && ShiftIsWorking(shift, date))
                {
                    // Materials are taken when a car starts, not when it is finished.
                    if (!carInProduction && configuration.Storehouse.HasEnoughResourcesForCar(configuration.ProducedCar.Type))
                    {
                        productionTimeLeft = configuration.GetTimeNeededToProduceCar(shift);
                        configuration.Storehouse.RemoveResourcesForCar(configuration.ProducedCar.Type);
                        configuration.Subassemblies = new List<SubassemblyData>();
                        carInProduction = true;
                    }

                    if (carInProduction && !carIsFinished)
                    {
                        // Uptime is counted only for working seconds while a car is unfinished.
                        upTimePerShift[shift] += TimeSpan.FromSeconds((double) gameSecondsInStep);
                        // Drops one per working step; a car needing 5 is finished after 5 working
                        // steps.
                        productionTimeLeft -= step;
                        carIsFinished = productionTimeLeft <= 0f;
                    }
                }

                // While the parking is full, the finished car waits. No new car starts, because
                // carInProduction stays true.
                if (carIsFinished && !configuration.Parking.IsFull())
                {
                    ParkProducedCar(shift, date, second);
                    carInProduction = false;
                    carIsFinished = false;
                }

                if (configuration.ShouldSellCars && !configuration.Parking.IsEmpty())
                {
                    // With a bonus of 0.5 the timer gains 1.5 per step, so a sell time of 6 is
                    // reached after 4 steps.
                    sellingTimePassed += step * (1 + configuration.PowerUpManager.GetTotalFasterCarSellingBonus());
                    if (sellingTimePassed >= configuration.Parking.GetNextCarSellTime())
                    {
                        // Reset to 0, so time beyond the sell time is dropped.
                        sellingTimePassed = 0;
                        // A price of 1000 with an earning bonus of 0.25 adds 1250. Convert.ToInt64
                        // rounds to the nearest whole number, ties to even.
                        Income += Convert.ToInt64(configuration.Parking.SellCar() *
                                                  (1 + configuration.PowerUpManager.GetTotalEarningBonus()));
                        SoldCars++;
                    }
                }

                // Power-ups run down in game time on every step, including idle ones.
                configuration.PowerUpManager.Tick(TimeSpan.FromSeconds((double) gameSecondsInStep));
            }

            WorkerExpenses = configuration._workerExpenses(upTimePerShift, (int) GetSecondsInGame(seconds));
            return Income;
        }

        private bool ShiftIsWorking(WorkerShift shift, DateTime date)
        {
            // A shift works if at least one worker of it who is not a maintenance person is not
            // training at that date.
            return configuration.Workers.Any(i => i.Shift == shift && !i.isMaintenancePerson && !i.Trains(date));
        }

        private void ParkProducedCar(WorkerShift shift, DateTime date, int second)
        {
            // A working maintenance person repairs broken stands. Otherwise any broken stand
            // lowers the car's price.
            bool maintenancePersonWorks = configuration.Workers.Any(i => i.Shift == shift && i.isMaintenancePerson && !i.Trains(date));
            bool lowerPrice = false;
            int idealParts = 0;
            decimal qualityBonus = configuration.PowerUpManager.GetTotalStandQualityBonus();
            foreach (OfflineStand stand in configuration.Stands)
            {
                if (stand.IsStandBroken())
                {
                    if (maintenancePersonWorks)
                        stand.RepairStand();
                    else
                        lowerPrice = true;
                }

                // Chance 0.3 with a quality bonus of 0.1 gives an ideal part about 40% of the
                // time.
                if ((decimal) UnityEngine.Random.Range(0f, 1f) < stand.ChanceForIdealPart + qualityBonus)
                    idealParts++;
                stand.OnUnitWasProduced();
            }

            configuration.Parking.ParkCar(new Car(configuration.ProducedCar.Type, idealParts), lowerPrice);
            ProducedCars++;
            // Only cars parked before TaskTimeLeft real seconds of the run count for the task.
            if (second < configuration.TaskTimeLeft)
                ProducedCarsForTask++;
        }
    }
}
