/*
 * Models a production-line worker with three stats that are clamped and validated, a base salary
 * that is either supplied or drawn at random, and pay and training status computed from that
 * state. The constructor routes every stat through the property setters, so clamping and
 * validation apply at construction too. GetSalary then combines the base salary with all three
 * stats.
 */
using System;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Production_line.OfflineIncome
{
    public class AssemblyWorker
    {
        private const int Max = 20;
        private const int MaxSalary = 300;
        private const int MinSalary = 100;

        public WorkerShift Shift { get; private set; }

        public int QualityStat
        {
            get => _qualityStat;
            private set
            {
                if (value > Max) value = Max;
                // Larger values were clamped to Max above, so this check can reject only zero and
                // negative values.
                ValidateStat(value);
                _qualityStat = value;
            }
        }

        public int SpeedStat
        {
            get => _speedStat;
            set
            {
                if (value > Max) value = Max;
                ValidateStat(value);
                _speedStat = value;
            }
        }

        public int EnduranceStat
        {
            get => _enduranceStat;
            set
            {
                if (value > Max) value = Max;
                ValidateStat(value);
                _enduranceStat = value;
            }
        }

        private int _qualityStat;
        private int _speedStat;
        private int _enduranceStat;

        private int BaseSalary { get; set; }
        public DateTime? trainingStart;
        public DateTime? trainingEnd;
        public bool isMaintenancePerson;

        public int standId;

        public AssemblyWorker(WorkerShift shift, int qualityStat, int speedStat, int carNumberStat,
            int? baseSalary = null, DateTime? trainingStart = null, DateTime? trainingEnd = null, bool isMaintenancePerson = false, int standId = 1)
        {
            Shift = shift;
            QualityStat = qualityStat;
            SpeedStat = speedStat;
            EnduranceStat = carNumberStat;
            // A null baseSalary draws a random one. The range check below then compares null,
            // which is false under lifted comparison, so only a supplied salary can throw.
            BaseSalary = baseSalary ?? GetRandomBaseSalary();

            if (baseSalary < MinSalary || baseSalary > MaxSalary)
                throw new ArgumentOutOfRangeException("BaseSalary cannot exceed min: " + MinSalary + " and max " +
                                                      MaxSalary +
                                                      " values, BaseSalary received: " + baseSalary);
            
            this.trainingStart = trainingStart;
            this.trainingEnd = trainingEnd;
            this.isMaintenancePerson = isMaintenancePerson;
            this.standId = standId;
        }

        private static int GetRandomBaseSalary()
        {
            // Unity's integer Random.Range excludes the upper bound, so this yields 100 through
            // 299.
            return Random.Range(MinSalary, MaxSalary);
        }

        private static void ValidateStat(int value)
        {
            if (value <= 0 || value > Max + 1)
                throw new ArgumentOutOfRangeException($"Worker's stat must be in range <0; {Max}>. Given: {value}.");
        }


        public int GetSalary()
        {
            // Example: a base of 100 with all stats at 1 gives 100 + 100*0.2*0.7*0.4 = 105.6,
            // computed in decimal before rounding.
            var bonus = (decimal) BaseSalary + (decimal) (BaseSalary * QualityStat) * (decimal) 0.2 * (decimal) SpeedStat *
                        (decimal) 0.7 * (decimal) EnduranceStat * (decimal) 0.4;
            // 105.6 becomes 106, and an exact .5 result rounds up rather than to even.
            return (int) Math.Round(bonus, MidpointRounding.AwayFromZero);
        }

        public bool Trains(DateTime date)
        {
            // With no start date the worker never trains. A null trainingEnd also makes the upper
            // comparison false.
            if (trainingStart == null) return false;
            return trainingStart <= date && date <= trainingEnd;
        }
    }
}
