/*
 * Snapshots a Parking into plain serializable fields and later writes them back onto a Parking.
 * The constructor wraps each parking car in a SerializableParkingCar and copies the counters and
 * upgrade progress from the parking and its data. Load restores those values, then instantiates
 * one new car object per saved entry and appends it to the parking's car list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using States;

[Serializable]
public class SerializableParking
{
    public List<SerializableParkingCar> parkingCars;
    public ParkingState state;
    public int parkingSpotsNumber;
    public int undergroundParkingSpotsNumber;
    /// <summary>
    /// Holds the parking data's count of created cars, and Load restores it into that same data
    /// field.
    /// </summary>
    public int carIndexNumber;
    public bool upgradeInProgress;
    public float upgradeTimePassed;
    public int level;
    public int countOfUpgradeTimeReducesForAds;

    public SerializableParking(Parking parking)
    {
        parkingCars = new List<SerializableParkingCar>();

        foreach (var parkingCar in parking.parkingCars)
        {
            parkingCars.Add(new SerializableParkingCar(parkingCar));
        }

        state = parking.state;
        parkingSpotsNumber = parking.parkingSpotsNumber;
        undergroundParkingSpotsNumber = parking.undergroundParkingSpotsNumber;
        carIndexNumber = parking.data.numberOfCreatedCars;
        upgradeInProgress = parking.upgradingInProgress;
        upgradeTimePassed = parking.upgradingTimePassed;
        level = parking.level;
        countOfUpgradeTimeReducesForAds = parking.countOfUpgradeTimeReducesForAds;
    }

    /// <summary>
    /// Spawns carPrefab under carsContainer, keeping its world position, lets the saved entry fill
    /// the car's state, registers it in the parking's list, and only then activates it.
    /// </summary>
    private void reCreateParkingCar(Parking parking, SerializableParkingCar serializableParkingCar)
    {
        ParkingCar parkingCar = UnityEngine.Object.Instantiate(parking.carPrefab, parking.carsContainer.transform, true).GetComponent<ParkingCar>();
        serializableParkingCar.UpdateParkingCarData(parkingCar);
        parking.parkingCars.Add(parkingCar);
        parkingCar.gameObject.SetActive(true);
    }

    public void Load(Parking parking)
    {
        // A None state leaves the parking untouched, with no fields restored and no cars
        // recreated.
        if (state == ParkingState.None) return;

        parking.data.upgradingTimePassed = upgradeTimePassed;
        parking.data.upgradingInProgress = upgradeInProgress;
        parking.state = state;
        // Negative saved levels clamp to zero, so -2 loads as 0.
        parking.data.level = Math.Max(level, 0);
        // Zero or negative counts keep the parking's current spot numbers instead of overwriting
        // them.
        if (parkingSpotsNumber > 0)
        {
            parking.data.parkingSpotsNumber = parkingSpotsNumber;
        }

        if (undergroundParkingSpotsNumber > 0)
        {
            parking.undergroundParkingSpotsNumber = this.undergroundParkingSpotsNumber;
        }

        parking.data.numberOfCreatedCars = this.carIndexNumber;
        parking.countOfUpgradeTimeReducesForAds = this.countOfUpgradeTimeReducesForAds;
        // A null car list stops here, but every value set above stays applied.
        if (parkingCars == null) return;

        foreach (var serializableParkingCar in parkingCars)
        {
            reCreateParkingCar(parking, serializableParkingCar);
        }
    }
}
