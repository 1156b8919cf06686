/*
 * A Unity component for one car in the parking lot. Its state lives in a ParkingCarData object,
 * which the read-only properties expose. SetNextWaypoint picks the target, turns the sprite and
 * sets the draw order. Move then starts a linear iTween toward that target, and when the tween
 * ends, iTween calls ArrivedToWaypoint by name. That method either removes the car at an away
 * waypoint, parks it and runs the parked steps (label, next sale, save, tutorial), or hands the
 * car back to ParkingDriver.MoveParkingCar. A speed-up event hides or shows the sprite.
 */
using System;
using UnityEngine;

public class ParkingCar : MonoBehaviour
{
    public SpriteRenderer graphics;

    [HideInInspector]
    public Waypoint sourceWaypoint;
    [HideInInspector]
    public Waypoint targetWaypoint;
    [HideInInspector]
    public Waypoint parkingSpot;

    [HideInInspector]
    public bool soldToMerchant;

    /// <summary>
    /// Move multiplies this by OfflineIncomeManager.timeScale to get the tween speed.
    /// </summary>
    public float speed = 1.55555F;

    /// <summary>
    /// The getters below read from this object, and the methods write state, heading, sorting order
    /// and parking spot id into it.
    /// </summary>
    [HideInInspector]
    public ParkingCarData data = new ParkingCarData();

    [HideInInspector]
    public long price { get { return data.price; } }

    [HideInInspector]
    public int typeId { get { return data.typeId; } }

    [HideInInspector]
    public bool isMovingAway { get { return data.isMovingAway; } }

    [HideInInspector]
    public ParkingCarState state { get { return data.state; } }

    [HideInInspector]
    public float sellingTime { get { return data.sellingTime; } }

    [HideInInspector]
    public int id { get { return data.id; } }

    /// <summary>
    /// When this car was made (kept by the OLD save, SerializableParkingCar).
    /// </summary>
    [NonSerialized]
    public DateTime createdAt = DateTime.UtcNow;

    /// <summary>
    /// The name of the car's type, as the OLD windows (Samochod, Zadania) name cars.
    /// </summary>
    public string nazwaPojazdu => Production.carNames[typeId];

    /// <summary>
    /// The car type (id) of a car name, -1 for a name no car has.
    /// </summary>
    public int TypSamochodu(string typ)
    {
        // IndexOf compares with string equality, so a name that differs only in letter case gives
        // -1.
        return Array.IndexOf(Production.carNames, typ);
    }

    /// <summary>
    /// The two sprites of each car type from Sprites/Cars (see UpdateSprite), in car id order:
    /// [0] facing up, [1] from the side.
    /// </summary>
    public TablicaSprite[] carSprites
    {
        get
        {
            // The sprites are loaded again on every get and paired in load order. With 7 sprites
            // the array holds 3 pairs, and sprite 6 goes unused.
            Sprite[] spriteArray = Resources.LoadAll<Sprite>("Sprites/Cars");
            TablicaSprite[] sprites = new TablicaSprite[spriteArray.Length / 2];
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i] = new TablicaSprite { tablica = new Sprite[] { spriteArray[i * 2], spriteArray[i * 2 + 1] } };
            }
            return sprites;
        }
    }

    public void Move()
    {
        data.state = ParkingCarState.Moving;
        Vector3 targetPosition = targetWaypoint.transform.position;
        // The oncomplete value is a method name resolved on this gameObject, so renaming
        // ArrivedToWaypoint would stop arrivals from being handled.
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", targetPosition,
            "speed", speed * OfflineIncomeManager.timeScale,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "ArrivedToWaypoint"
        ));
    }

    private ParkingCarRotateDirection rotateDirection { get { return data.rotateDirection; } }

    private void RotateCar(Vector3 targetPosition)
    {
        ParkingCarRotateDirection newRotateDirection = GetRotateDirection(targetPosition);
        if (rotateDirection == newRotateDirection)
        {
            return;
        }
        data.rotateDirection = newRotateDirection;
        UpdateSprite();
    }

    private ParkingCarRotateDirection GetRotateDirection(Vector3 targetPosition)
    {
        // A car waiting to leave faces down whatever its target.
        if (state == ParkingCarState.WaitingToLeave)
        {
            return ParkingCarRotateDirection.Down;
        }
        // If the car is at (0,0) and the target is at (2,-1), the car goes right and down, giving
        // Right. A target at (2,1) gives Up, and a target to the left or at the same x gives Down.
        if (transform.position.x - targetPosition.x < 0)
        {
            if (transform.position.y - targetPosition.y > 0)
            {
                return ParkingCarRotateDirection.Right;
            }
            return ParkingCarRotateDirection.Up;
        }
        return ParkingCarRotateDirection.Down;
    }

    public void UpdateSprite()
    {
        Sprite[] spriteArray = Resources.LoadAll<Sprite>("Sprites/Cars");
        // Each type owns two sprites: the up-facing one at typeId*2 and the side one just after.
        // For typeId 3, Up uses 6 and the other headings use 7.
        int index = typeId * 2;
        if (rotateDirection != ParkingCarRotateDirection.Up)
        {
            index++;
        }
        graphics.sprite = spriteArray[index];
        // The sprite is flipped for every heading except Right.
        graphics.flipX = !(rotateDirection == ParkingCarRotateDirection.Right);
    }

    private void CarWasParked()
    {
        Singleton<Parking>.Instance.appearance.UpdateParkingIsFullLabel();
        Singleton<CarSeller>.Instance.StartSellingNextCar();
        Singleton<Player>.Instance.SaveParking(Singleton<Parking>.Instance.data);
        Singleton<Tutorial>.Instance.TryToShow(TutorialStep.CarWasProduced, null, 0f);
        Singleton<Tutorial>.Instance.TryToShow(TutorialStep.CarParked, null, 0f);
    }

    /// <summary>
    /// The checks run in order, so a car that is Ready and also moving away gets 2. A car in any
    /// other state that is not moving away gets 0.
    /// </summary>
    public object MovingPriority()
    {
        if (state == default(ParkingCarState))
        {
            return 1;
        }
        if (state == ParkingCarState.Ready)
        {
            return 2;
        }
        if (state == ParkingCarState.WaitingToLeave)
        {
            return 3;
        }
        if (isMovingAway)
        {
            return 4;
        }
        return 0;
    }

    public int GetParkingSpotNumber()
    {
        return parkingSpot == null ? -1 : parkingSpot.GetParkingSpotNumber();
    }

    private void Start()
    {
        // This listener is removed in OnDestroy, so the event won't call into a destroyed car.
        EventManager.AddListener("speedUpOnChanged", UpdateVisiblityOfSprite);
        UpdateVisiblityOfSprite();
    }

    private void OnDestroy()
    {
        EventManager.RemoveListener("speedUpOnChanged", UpdateVisiblityOfSprite);
    }

    private void UpdateVisiblityOfSprite()
    {
        // Alpha 0 hides the car during speed-up while it keeps moving.
        graphics.color = new Color(1.0f, 1.0f, 1.0f, Singleton<OfflineIncomeManager>.Instance.isSpeedUpOn() ? 0.0f : 1.0f);
    }

    internal void SetNextWaypoint(Waypoint p)
    {
        targetWaypoint = p;
        // The heading is worked out from the current position before the car moves toward p.
        RotateCar(p.transform.position);
        UpdateSortingOrder();
    }

    public void UpdateSortingOrder()
    {
        // After arrival targetWaypoint is null, so the parking spot's index is used. A
        // sortingIndex of 5 gives order 15.
        int yIndex = (targetWaypoint ?? parkingSpot).sortingIndex;
        int newSortingOrder = 10 + yIndex;
        graphics.sortingOrder = newSortingOrder;
        data.sortingOrder = newSortingOrder;
    }

    private void ArrivedToWaypoint()
    {
        targetWaypoint.lastDateTimeCarWasHere = DateTime.UtcNow;

        if (targetWaypoint.IsAwayWaypoint())
        {
            // Returning here stops a removed car from being parked or moved again.
            Singleton<Parking>.Instance.RemoveCar(this);
            return;
        }

        // A parking spot reached while moving away is treated as a pass-through waypoint.
        if (targetWaypoint.isParkingSpot && !isMovingAway)
        {
            sourceWaypoint = targetWaypoint;
            targetWaypoint = null;
            data.state = ParkingCarState.Parked;
            CarWasParked();
        }
        else
        {
            sourceWaypoint = targetWaypoint;
            targetWaypoint = null;
            data.state = ParkingCarState.Ready;
            Singleton<ParkingDriver>.Instance.MoveParkingCar(this, true);
        }
    }

    public bool IsReadyToMove()
    {
        // These are the same three states to which MovingPriority gives 1, 2 and 3.
        return state == default(ParkingCarState) || state == ParkingCarState.Ready || state == ParkingCarState.WaitingToLeave;
    }

    public void SetParkingSpot(Waypoint p)
    {
        parkingSpot = p;
        // The spot id is copied into data as well, alongside the waypoint reference.
        data.parkingSpotId = p.id;
    }
}
