/// <summary>
/// Saved state of a car in the car park.
/// </summary>
public class ParkingCarData
{
    public int id;
    public int typeId;
    public long price;
    public int idealPoints;
    public float sellingTime;
    public bool isMovingAway;
    public ParkingCarState state;
    public ParkingCarRotateDirection rotateDirection;
    public int sortingOrder;
    public string parkingSpotId;

    /// <summary>
    /// True only for a car not moving away whose state is Init, Ready or Moving. A car moving away
    /// counts as entering in no state.
    /// </summary>
    public bool WasEnteringParking()
    {
        return !isMovingAway && (state == ParkingCarState.Init || state == ParkingCarState.Ready || state == ParkingCarState.Moving);
    }

    /// <summary>
    /// Ignores isMovingAway, so a parked car moving away still counts as parked.
    /// </summary>
    public bool WasParked()
    {
        return state == ParkingCarState.Parked;
    }
}
