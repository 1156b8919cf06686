/*
 * Captures a parked car's id, state, position, waypoint references, price, timing and type as
 * plain fields in the constructor, and UpdateParkingCarData writes them back onto a car. Waypoints
 * are stored as id strings and resolved again through the ParkingDriver singleton on restore.
 */
using UnityEngine;
using States;

/// <summary>
/// Snapshot of one parked car as plain values; waypoints are kept by their id strings and
/// looked up again on load.
/// </summary>
[System.Serializable]
public class SerializableParkingCar
{
    public int id = 0;
    public ParkingCarState state;
    public Vector3 currentPosition;

    public string targetWaypointID;
    public string sourceWaypointID;
    public string parkingSpotID;

    public bool isMovingAway = false;
    /// <summary>
    /// Holds the ParkingCarRotateDirection enum as its integer value: the constructor casts it to
    /// int and UpdateParkingCarData casts it back.
    /// </summary>
    public int rotateDirection = 0;

    public long price = 0;

    public System.DateTime createdAt;

    public float sellingTime = 0;

    public int typ;

    public void UpdateParkingCarData(ParkingCar car)
    {
        car.data.id = id;
        car.data.sellingTime = sellingTime;
        car.createdAt = createdAt;
        car.data.price = price;
        car.data.rotateDirection = (ParkingCarRotateDirection)rotateDirection;
        car.data.isMovingAway = isMovingAway;

        // A null id skips the lookup, so the car keeps whatever waypoint it already had. The
        // target goes through SetNextWaypoint, not a plain field assignment.
        if (targetWaypointID != null)
            car.SetNextWaypoint(Singleton<ParkingDriver>.Instance.GetWaypointByID(targetWaypointID));

        if (sourceWaypointID != null)
            car.sourceWaypoint = Singleton<ParkingDriver>.Instance.GetWaypointByID(sourceWaypointID);

        if (parkingSpotID != null)
            car.parkingSpot = Singleton<ParkingDriver>.Instance.GetWaypointByID(parkingSpotID);

        car.transform.position = currentPosition;

        car.data.state = state;
        car.data.typeId = typ;
        // Runs after state and typeId are set, so the sprite and sorting order are recomputed from
        // the restored values.
        car.UpdateSprite();
        car.UpdateSortingOrder();
    }

    public SerializableParkingCar(ParkingCar parkingCar)
    {
        id = parkingCar.id;

        state = parkingCar.state;

        currentPosition = parkingCar.transform.position;

        // A missing waypoint leaves its id field null, and UpdateParkingCarData treats null as
        // nothing to restore.
        if (parkingCar.targetWaypoint != null)
            targetWaypointID = parkingCar.targetWaypoint.id;

        if (parkingCar.sourceWaypoint != null)
            sourceWaypointID = parkingCar.sourceWaypoint.id;

        if (parkingCar.parkingSpot != null)
            parkingSpotID = parkingCar.parkingSpot.id;

        isMovingAway = parkingCar.isMovingAway;

        rotateDirection = (int)parkingCar.data.rotateDirection;

        price = parkingCar.price;

        createdAt = parkingCar.createdAt;

        sellingTime = parkingCar.sellingTime;

        typ = parkingCar.typeId;
    }
}
