/*
 * Holds a parking lot's level, spot count, parked cars, car counter and upgrade timer state, with
 * no behavior.
 */
using System.Collections.Generic;

public class ParkingData
{
    public int level;
    public int parkingSpotsNumber = 10;
    public List<ParkingCarData> parkingCars = new List<ParkingCarData>();
    public float upgradingTimePassed;
    public float upgradingTimeInSeconds;
    public bool upgradingInProgress;
    public int numberOfCreatedCars;
}
