/*
 * Describes a car built either from a per-type parameter table or as a late car with a fixed sell
 * time and value, and prices it. The table constructor reads the type's tap count and five
 * resource amounts. GetCarSellValue weights those amounts into a resource cost and places the
 * price between two and four times that cost according to the ideal-part count, which
 * SetIdealPartsNumber can change after construction. Late cars skip the table and return their
 * stored value directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Production_line.OfflineIncome
{
    public class Car
    {
        public readonly CarType Type;
        /// <summary>
        /// For table-built cars this equals SecondsToProducePerStand; for late cars it is the
        /// constructor argument.
        /// </summary>
        public readonly int SecondsToSell;
        public readonly int SecondsToProducePerStand;

        /// <summary>
        /// Divisor for the ideal-part count in GetCarSellValue, so five ideal parts reach the top
        /// of the price range.
        /// </summary>
        private const int AssemblyStandNumber = 5;

        /// <summary>
        /// The only mutable field. GetCarSellValue reads it on each call, so changes made through
        /// SetIdealPartsNumber move the price.
        /// </summary>
        private int _numOfIdealParts;
        /// <summary>
        /// True only for cars built with the (secondsToSell, sellValue) constructor; it selects the
        /// fixed-price path in GetCarSellValue.
        /// </summary>
        private readonly bool _late;
        /// <summary>
        /// Holds the fixed sell value of a late car and is zero otherwise.
        /// </summary>
        private readonly int _textContent;
        private readonly int _firstResource;
        private readonly int _secondResource;
        private readonly int _thirdResource;
        private readonly int _fourthResource;
        private readonly int _fiveResource;

        /// <summary>
        /// Builds a car from CarTable. A type absent from the table throws KeyNotFoundException at
        /// the first lookup.
        /// </summary>
        public Car(CarType type, int idealParts = 0)
        {
            Type = type;
            int taps = CarTable[type][CarParams.Taps];
            // Example: Compact has 20 taps, so SecondsToProducePerStand and SecondsToSell are both
            // 60; Dumper's 290 taps give 870.
            SecondsToProducePerStand = 3 * taps;
            SecondsToSell = SecondsToProducePerStand;
            _firstResource = CarTable[type][CarParams.FirstResource];
            _secondResource = CarTable[type][CarParams.SecondResource];
            _thirdResource = CarTable[type][CarParams.ThirdResource];
            _fourthResource = CarTable[type][CarParams.FourthResource];
            _fiveResource = CarTable[type][CarParams.FifthResource];
            _late = false;
            // Defaults to zero, which prices the car at its minimum.
            _numOfIdealParts = idealParts;
        }

        /// <summary>
        /// Builds a late car. Type, production time, resources and ideal parts keep their default
        /// values, so only SecondsToSell and the sell value carry meaning.
        /// </summary>
        public Car(int secondsToSell, int sellValue)
        {
            SecondsToSell = secondsToSell;
            _late = true;
            _textContent = sellValue;
        }

        /// <summary>
        /// Per-type production data. Taps sets the production time at three seconds per tap, and
        /// the five resource counts feed GetTotalResourceCost. Every entry needs all six keys,
        /// because the constructor reads each one by indexer. The table is static and shared, and
        /// readonly applies only to the reference, so its entries can still change at run time.
        /// </summary>
        public static readonly Dictionary<CarType, Dictionary<CarParams, int>> CarTable =
            new Dictionary<CarType, Dictionary<CarParams, int>>
            {
                {
                    CarType.Compact, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 20},
                        {CarParams.FirstResource, 1},
                        {CarParams.SecondResource, 1},
                        {CarParams.ThirdResource, 1},
                        {CarParams.FourthResource, 1},
                        {CarParams.FifthResource, 1}
                    }
                },
                {
                    CarType.Sedan, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 30},
                        {CarParams.FirstResource, 2},
                        {CarParams.SecondResource, 2},
                        {CarParams.ThirdResource, 1},
                        {CarParams.FourthResource, 2},
                        {CarParams.FifthResource, 2}
                    }
                },
                {
                    CarType.Hatchback, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 40},
                        {CarParams.FirstResource, 2},
                        {CarParams.SecondResource, 3},
                        {CarParams.ThirdResource, 2},
                        {CarParams.FourthResource, 3},
                        {CarParams.FifthResource, 3}
                    }
                },
                {
                    CarType.Minivan, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 50},
                        {CarParams.FirstResource, 4},
                        {CarParams.SecondResource, 4},
                        {CarParams.ThirdResource, 2},
                        {CarParams.FourthResource, 4},
                        {CarParams.FifthResource, 4}
                    }
                },
                {
                    CarType.Coupe, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 60},
                        {CarParams.FirstResource, 5},
                        {CarParams.SecondResource, 5},
                        {CarParams.ThirdResource, 3},
                        {CarParams.FourthResource, 6},
                        {CarParams.FifthResource, 5}
                    }
                },
                {
                    CarType.Combi, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 80},
                        {CarParams.FirstResource, 7},
                        {CarParams.SecondResource, 7},
                        {CarParams.ThirdResource, 5},
                        {CarParams.FourthResource, 8},
                        {CarParams.FifthResource, 7}
                    }
                },
                {
                    CarType.Cabriolet, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 100},
                        {CarParams.FirstResource, 10},
                        {CarParams.SecondResource, 10},
                        {CarParams.ThirdResource, 6},
                        {CarParams.FourthResource, 10},
                        {CarParams.FifthResource, 10}
                    }
                },
                {
                    CarType.Suv, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 120},
                        {CarParams.FirstResource, 12},
                        {CarParams.SecondResource, 13},
                        {CarParams.ThirdResource, 8},
                        {CarParams.FourthResource, 12},
                        {CarParams.FifthResource, 13}
                    }
                },
                {
                    CarType.Limousine, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 140},
                        {CarParams.FirstResource, 15},
                        {CarParams.SecondResource, 15},
                        {CarParams.ThirdResource, 10},
                        {CarParams.FourthResource, 16},
                        {CarParams.FifthResource, 16}
                    }
                },
                {
                    CarType.Offroad, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 160},
                        {CarParams.FirstResource, 19},
                        {CarParams.SecondResource, 18},
                        {CarParams.ThirdResource, 13},
                        {CarParams.FourthResource, 17},
                        {CarParams.FifthResource, 20}
                    }
                },
                {
                    CarType.Van, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 180},
                        {CarParams.FirstResource, 23},
                        {CarParams.SecondResource, 22},
                        {CarParams.ThirdResource, 15},
                        {CarParams.FourthResource, 22},
                        {CarParams.FifthResource, 25}
                    }
                },
                {
                    CarType.Lcv, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 200},
                        {CarParams.FirstResource, 29},
                        {CarParams.SecondResource, 26},
                        {CarParams.ThirdResource, 19},
                        {CarParams.FourthResource, 27},
                        {CarParams.FifthResource, 30}
                    }
                },
                {
                    CarType.Truck, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 220},
                        {CarParams.FirstResource, 35},
                        {CarParams.SecondResource, 33},
                        {CarParams.ThirdResource, 22},
                        {CarParams.FourthResource, 33},
                        {CarParams.FifthResource, 32}
                    }
                },
                {
                    CarType.Pickup, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 240},
                        {CarParams.FirstResource, 41},
                        {CarParams.SecondResource, 39},
                        {CarParams.ThirdResource, 25},
                        {CarParams.FourthResource, 38},
                        {CarParams.FifthResource, 39}
                    }
                },
                {
                    CarType.LargeCoupe, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 260},
                        {CarParams.FirstResource, 45},
                        {CarParams.SecondResource, 44},
                        {CarParams.ThirdResource, 30},
                        {CarParams.FourthResource, 45},
                        {CarParams.FifthResource, 47}
                    }
                },
                {
                    CarType.Dumper, new Dictionary<CarParams, int>
                    {
                        {CarParams.Taps, 290},
                        {CarParams.FirstResource, 55},
                        {CarParams.SecondResource, 54},
                        {CarParams.ThirdResource, 37},
                        {CarParams.FourthResource, 57},
                        {CarParams.FifthResource, 54}
                    }
                },
            };

        /// <summary>
        /// Weights each resource by a fixed per-unit cost: 300 for the third, 100 for the second
        /// and 200 for the rest. Example: Compact's 1,1,1,1,1 gives 1000, and Sedan's 2,2,1,2,2
        /// gives 400+200+300+400+400 = 1700.
        /// </summary>
        private int GetTotalResourceCost()
        {
            return
                _firstResource * 200
                + _secondResource * 100
                + _thirdResource * 300
                + _fourthResource * 200
                + _fiveResource * 200;
        }

        public int GetCarSellValue()
        {
            // Late cars bypass the table-based pricing entirely, since their resources are all
            // zero.
            if (_late)
            {
                return _textContent;
            }

            int total = GetTotalResourceCost();

            // Price floor and ceiling. At the largest table cost, Dumper's 49700, the ceiling is
            // 198800, well within int range.
            int minPrice = total * 2;
            int maxPrice = total * 4;
            // Multiplying before dividing keeps precision, and integer division then truncates.
            // Example: Compact's total of 1000 gives a range of 2000 to 4000, and 3 ideal parts
            // add 2000*3/5 = 1200, so the price is 3200.
            int change = (maxPrice - minPrice) * _numOfIdealParts / AssemblyStandNumber;

            int centralPrice = minPrice + change;

            return centralPrice;
        }

        /// <summary>
        /// Returns the count set in the constructor or by SetIdealPartsNumber.
        /// </summary>
        public int GetNumOfIdealParts()
        {
            return _numOfIdealParts;
        }

        /// <summary>
        /// Stores the value as given, with no range check; it affects only later GetCarSellValue
        /// calls.
        /// </summary>
        public void SetIdealPartsNumber(int value)
        {
            _numOfIdealParts = value;
        }
    }
}
