using UnityEngine;
using States;

/// <summary>
/// Snapshot of one parked car as plain values; waypoints are kept by their customID strings and
/// looked up again on load.
/// </summary>
[System.Serializable]
public class SerializableParkingCar
{
    public int id = 0;
    public States.ParkingCarState state;
    public Vector3 currentPosition;

    public string targetWaypointID;
    public string sourceWaypointID;
    public string parkingSpotID;

    public bool isMovingAway = false;
    public int rotateDirection = 0;

    public int price = 0;

    public System.DateTime createdAt;

    public float sellingTime = 0;

    public string typ;

    public void UpdateParkingCarData(ParkingCar car)
    {
        car.id = id;
        car.sellingTime = sellingTime;
        car.createdAt = createdAt;
        car.price = price;
        car.rotateDirection = rotateDirection;
        car.isMovingAway = isMovingAway;

        // A null ID means the car had no such waypoint when saved, so the live car keeps whatever
        // it already has.
        if (targetWaypointID != null)
            car.SetNextWaypoint(ParkingDriver.act.GetWaypointByID(targetWaypointID));

        if (sourceWaypointID != null)
            car.sourceWaypoint = ParkingDriver.act.GetWaypointByID(sourceWaypointID);

        if (parkingSpotID != null)
            car.parkingSpot = ParkingDriver.act.GetWaypointByID(parkingSpotID);

        // Position is applied after the waypoints are set, so the saved spot is where the car ends
        // up.
        car.transform.position = currentPosition;

        car.state = state;
        car.typ = typ;
        // Sprite and sorting order are refreshed last because they may depend on the state and
        // type set just above.
        car.UpdateSprite();
        car.UpdateSortingOrder();
    }

    public SerializableParkingCar(ParkingCar parkingCar)
    {
        id = parkingCar.id;

        state = parkingCar.state;

        currentPosition = parkingCar.transform.position;

        if (parkingCar.targetWaypoint != null)
            targetWaypointID = parkingCar.targetWaypoint.customID;

        if (parkingCar.sourceWaypoint != null)
            sourceWaypointID = parkingCar.sourceWaypoint.customID;

        if (parkingCar.parkingSpot != null)
            parkingSpotID = parkingCar.parkingSpot.customID;

        isMovingAway = parkingCar.isMovingAway;

        rotateDirection = parkingCar.rotateDirection;

        price = parkingCar.price;

        createdAt = parkingCar.createdAt;

        sellingTime = parkingCar.sellingTime;

        typ = parkingCar.typ;
    }
}
