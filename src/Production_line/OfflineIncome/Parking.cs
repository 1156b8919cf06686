/*
 * Holds parked cars in a first-in, first-out queue capped at a fixed size and sells them oldest
 * first. Both ParkCar overloads throw ParkingFullException at the cap instead of enqueuing.
 * SellCar returns the front car's sell value, scaled by the offline-income multiplier when its
 * lowerPrice flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Production_line.OfflineIncome;

namespace Production_line.OfflineIncome {
    public class Parking {
        private int Size { get; set; }

        private readonly Queue<CarContainer> queue;

        public Parking(int size = 10) {
            Size = size;
            // The constructor argument is only an initial capacity, so the cap is enforced by
            // IsFull rather than by the queue.
            queue = new Queue<CarContainer>(Size);
        }

        public void ParkCar(Car car, bool lowerPrice = false) {
            if (IsFull()) {
                throw new ParkingFullException("Cannot park another car, parking is full, current parking size: " +
                                               queue.Count + ", tried to park car: " + car);
            }

            queue.Enqueue(new CarContainer(car, null, lowerPrice));
        }

        public void ParkCar(CarContainer car) {
            if (IsFull()) {
                throw new ParkingFullException("Cannot park another car, parking is full, current parking size: " +
                                               queue.Count + ", tried to park car: " + car);
            }

            queue.Enqueue(car);
        }

        public bool IsEmpty() {
            return queue.Count == 0;
        }

        public bool IsFull() {
            return queue.Count == Size;
        }

        public List<CarContainer> GetParkedCars()
            => queue.ToList();

        public long SellCar() {
            CarContainer obj = queue.Dequeue();
            // Convert.ToInt64 rounds to the nearest whole number with ties to even, so 250.5
            // becomes 250.
            return Convert.ToInt64(obj.car.GetCarSellValue() * (obj.lowerPrice ? OfflineIncome.lowerPriceMultiplier : 1f));
        }

        public int GetNextCarSellTime()
            => queue.Peek().car.SecondsToSell;

        public int GetNumParkedCars()
            => queue.Count;
    }

    public class ParkingFullException : Exception {
        public ParkingFullException() {
        }

        public ParkingFullException(string message, Exception innerException) : base(message, innerException) {
        }

        public ParkingFullException(string message) : base(message) {
        }
    }
}
