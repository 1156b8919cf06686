using System;
using UnityEngine;

/// <summary>
/// A point of the car park's roads; parking spots are named "parkingSpotNN".
/// </summary>
public class Waypoint : MonoBehaviour
{
    public string id;
    public bool isParkingSpot;
    public bool isUndergroundParkingSpot;
    public int sortingIndex;

    [HideInInspector]
    public DateTime lastDateTimeCarWasHere;

    public bool IsAwayWaypoint()
    {
        return id == "away";
    }

    /// <summary>
    /// -1 for a waypoint that is no parking spot.
    /// </summary>
    public int GetParkingSpotNumber()
    {
        if (isUndergroundParkingSpot)
        {
            return Parking.undergroundParkingSpotNumber;
        }
        if (isParkingSpot && id.StartsWith("parkingSpot"))
        {
            return int.Parse(id.Substring("parkingSpot".Length));
        }
        return -1;
    }

    public bool CanCarArriveHere()
    {
        return (DateTime.UtcNow - lastDateTimeCarWasHere).TotalSeconds >= ParkingDriver.waitingTimeWhenNextCarCanArrive;
    }
}
