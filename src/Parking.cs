/*
 * Keeps the car park's on-screen car objects in step with the saved parking record, and runs the
 * park's upgrade timer. Start loads the record from the player. It drives cars that were entering
 * back in, puts parked cars back on their saved spot, and pays out and drops the rest. New cars
 * come from the three CreateParkingCar overloads: each picks the lowest free numbered spot, hands
 * the car to the driver and saves; if any step throws, the car is dropped and its price paid
 * instead. Sold cars are paid for and driven off. An upgrade runs in a coroutine until completion
 * raises the level and adds spots.
 */
using Assets.Scripts.Production_line.OfflineIncome;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using CarParams = Assets.Scripts.Production_line.OfflineIncome.CarParams;
using Random = UnityEngine.Random;

public class Parking : Singleton<Parking>
{
    public ParkingAppearance appearance;
    public GameObject carPrefab;
    public GameObject carsContainer;

    /// <summary>
    /// SelectUndergroundTurns switches these five objects according to the appearance level.
    /// </summary>
    public GameObject undergroundTurnsLevelSmallerThan9;
    public GameObject undergroundTurnsLevel9;
    public GameObject undergroundTurnsLevel10;
    public GameObject undergroundTurnsLevelSmallerThan18;
    public GameObject undergroundTurnsLevelBiggerThan18;


    [HideInInspector]
    public ParkingData data;

    [HideInInspector]
    public List<ParkingCar> parkingCars;

    [HideInInspector]
    public int maxParkingSpots;

    [HideInInspector]
    public List<int> maxCapacitiesOnEraChange;

    [HideInInspector]
    public long upgradingPrice;

    [HideInInspector]
    public int skipCrystalsMaxPrice;

    [HideInInspector]
    public PayButton payButton;

    /// <summary>
    /// Set once offline seconds have been added to the upgrade, so TryToAddOfflineTimeForUpgrading
    /// adds them at most once per instance.
    /// </summary>
    bool offlineTimeForUpgradingWasAdded;

    /// <summary>
    /// Spot number asked of the driver when all outside spots are taken but the total capacity is
    /// not yet reached.
    /// </summary>
    public static int undergroundParkingSpotNumber = 999;


    [HideInInspector]
    public float upgradingTimeInSeconds => data.upgradingTimeInSeconds;

    /// <summary>
    /// Removes the car from both the live and the saved list and saves before destroying it. Only
    /// then does it let the seller start the next sale, so that sale sees the car already gone;
    /// labels, merchant and bankruptcy check follow.
    /// </summary>
    internal void RemoveCar(ParkingCar car)
    {
        parkingCars.Remove(car);
        data.parkingCars.Remove(car.data);
        Singleton<Player>.Instance.SaveParking(data);
        Destroy(car.gameObject);
        Singleton<CarSeller>.Instance.StartSellingNextCar();
        appearance.UpdateNumberOfCarsAndParkingCapacity();
        appearance.UpdateParkingIsFullLabel();
        Singleton<Merchant>.Instance.OnCarWasRemoved();
        Singleton<Bankruptcy>.Instance.OnMoneyAmountChanged();
    }

    int numberOfCreatedCars => data.numberOfCreatedCars;


    void ShowPrice(GameObject obj, long price)
    {
        obj.transform.Find("Canvas/Text").GetComponent<TextMeshProUGUI>().text = DisplayedAmount.GetDisplayedAmount(price);
    }


    /// <summary>
    /// Only containers without an id are new, since saved cars carry their id. Each gets the
    /// currently manufactured car type and is created with bInSpawn set, so no built-car task is
    /// counted.
    /// </summary>
    void AddCarsThatWereBuildAndNotSoldWhenPlayerWasOffline(List<CarContainer> parkedCars)
    {
        parkedCars = parkedCars.Where(a => !a.id.HasValue).ToList();
        foreach (CarContainer parkedCar in parkedCars)
        {
            SubassemblyData car = new SubassemblyData();
            car.carInformation = Production.Instance.currentlyManufacturedCar;
            car.idealPoints = parkedCar.car.GetNumOfIdealParts();
            CreateParkingCar(car, true);
        }
    }

    /// <summary>
    /// Sums each car type's maximum price, not the price stored on the car; an empty list gives 0.
    /// </summary>
    public long GetPriceOfCars(List<ParkingCar> cars)
    {
        long price = 0;
        foreach (var car in cars)
        {
            price += Production.Instance.GetCarMaxPrice(car.typeId);
        }
        return price;
    }

    /// <summary>
    /// Cars come from FindCarsToMoveAway, highest spot number first. The first pass marks every car
    /// as moving away and pays for those not sold to the merchant. This is why Start pays only for
    /// leaving cars not yet marked.
    /// </summary>
    internal void MoveSoldCarsAway()
    {
        List<ParkingCar> carsToMoveAway = FindCarsToMoveAway();
        if (carsToMoveAway.Count == 0) return;

        foreach (var car in carsToMoveAway)
        {
            car.data.isMovingAway = true;
            if (!car.soldToMerchant)
            {
                PaymentAnimation.Instance.DoNotShowNextAnimation();
                // The stored price is replaced by the seller's price for it, and that amount is
                // added to money and shown above the car.
                car.data.price = CarSeller.Instance.GetCarOrSubassemblyPrice(car.price);
                Player.AddMoney(car.price);
                ShowPrice(car.gameObject, car.price);
                StartCoroutine(TopBarPaymentAnimation.Instance.Show(car.gameObject, AnimationSprite.Money, false, false));
            }
        }

        // While the offline income panel is visible, cars are removed at once instead of being
        // driven; the i-- keeps the index on the next car after RemoveAt.
        for (int i = 0; i < carsToMoveAway.Count; i++)
        {
            var car = carsToMoveAway[i];
            if (PanelManager.Instance.IsPanelVisible(Panel.OfflineIncome))
            { 
                RemoveCar(car);
                carsToMoveAway.RemoveAt(i);
                i--;
            }
            else
            {
                ParkingDriver.Instance.MoveParkingCar(car, true);
            }
        }

        appearance.UpdateParkingIsFullLabel();
    }

    public void CreateParkingCar(ParkingCarData carData)
    {
        // If the car cannot be placed, its price is paid out instead so the sale is not lost, and
        // the car is dropped so it is not sold a second time.
        ParkingCar car = null;
        try
        {
            car = Instantiate(carPrefab, carsContainer.transform).GetComponent<ParkingCar>();
            car.data = carData;
            // The spot is chosen before the car joins parkingCars, so FindFreeParkingSpots does
            // not count the new car itself.
            car.SetParkingSpot(GetFirstFreeParkingSpot());
            parkingCars.Add(car);
            ParkingDriver.Instance.MoveParkingCar(car, false);
        }
        catch
        {
            // car can be null here when Instantiate or GetComponent failed; DropCar handles that
            // and still removes carData from the saved list.
            DropCar(car, carData);
            PaymentAnimation.Instance.DoNotShowNextAnimation();
            Player.AddMoney(carData.price);
        }
    }

    /// <summary>
    /// Counts only cars not moving away. NumberOfParkingSpots caps the limit at the outside spots
    /// below level 4.
    /// </summary>
    public bool HasFreeParkingSpots()
    {
        int carsCout = GetParkingCarsNumber();
        return carsCout < NumberOfParkingSpots();
    }

    /// <summary>
    /// Exactly one band is switched on: below 9, 9, 10, 11 to 17, and 18 up. Lower bands' objects
    /// are switched off; for example level 12 turns on undergroundTurnsLevelSmallerThan18 and turns
    /// off the first three.
    /// </summary>
    void SelectUndergroundTurns()
    {
        if (appearance.appearanceLevel < 9)
        {
            undergroundTurnsLevelSmallerThan9.SetActive(true);
        }
        else if (appearance.appearanceLevel == 9)
        {
            undergroundTurnsLevelSmallerThan9.SetActive(false);
            undergroundTurnsLevel9.SetActive(true);
        }
        else if (appearance.appearanceLevel == 10)
        {
            undergroundTurnsLevelSmallerThan9.SetActive(false);
            undergroundTurnsLevel9.SetActive(false);
            undergroundTurnsLevel10.SetActive(true);
        }
        else if (appearance.appearanceLevel < 18)
        {
            undergroundTurnsLevelSmallerThan9.SetActive(false);
            undergroundTurnsLevel9.SetActive(false);
            undergroundTurnsLevel10.SetActive(false);
            undergroundTurnsLevelSmallerThan18.SetActive(true);
        }
        else
        {
            undergroundTurnsLevelSmallerThan9.SetActive(false);
            undergroundTurnsLevel9.SetActive(false);
            undergroundTurnsLevel10.SetActive(false);
            undergroundTurnsLevelSmallerThan18.SetActive(false);
            undergroundTurnsLevelBiggerThan18.SetActive(true);
        }
    }

    /// <summary>
    /// Takes the lowest free outside spot. With none free, it compares the car count less one with
    /// the total spots. For example, 36 cars not moving away and 40 spots gives 35 &lt; 40, so spot
    /// 999 (underground); otherwise spot 0.
    /// </summary>
    Waypoint GetFirstFreeParkingSpot()
    {
        HashSet<int> parkingSpots = FindFreeParkingSpots();
        int parkingSpot;
        if(parkingSpots.Count == 0)
        {
            int carsNumber = GetParkingCarsNumber() - 1;
            bool hasFreeUndergroundSpot = carsNumber < parkingSpotsNumber;
            parkingSpot = hasFreeUndergroundSpot ? undergroundParkingSpotNumber : 0;
        }
        else
        {
            parkingSpot = parkingSpots.Min();
        }
        return ParkingDriver.Instance.GetParkingSpotByNumber(parkingSpot);
    }

    [HideInInspector]
    public float upgradingTimePassed => data.upgradingTimePassed;

    [HideInInspector]
    public int parkingSpotsNumber => data.parkingSpotsNumber;

    /// <summary>
    /// Starts from spots 1 to min(total, 34) and strikes those held by cars not moving away. For
    /// example, 20 spots with cars on 1, 2 and 5 leaves {3, 4, 6..20}. A leaving car frees its spot
    /// at once, so a new car can take it while the old one drives off.
    /// </summary>
    HashSet<int> FindFreeParkingSpots()
    {
        int numOfParkingSpots = Math.Min(parkingSpotsNumber, maxNumberOfExternalParkingSpots);

        HashSet<int> potentiallyFreeSpots = new HashSet<int>(Enumerable.Range(1, numOfParkingSpots));
        foreach (var car in parkingCars)
        {
            if (car.isMovingAway == true)
            {
                continue;
            }
            if (car.parkingSpot == null)
            {
                continue;
            }
            potentiallyFreeSpots.Remove(car.GetParkingSpotNumber());
        }

        return potentiallyFreeSpots;
    }

    /// <summary>
    /// Restores a parked car straight onto its saved spot with its saved draw order, without
    /// driving it. It also bumps numberOfCreatedCars, which Start then saves.
    /// </summary>
    void CreateSavedParkingCar(ParkingCarData carData)
    {
        ParkingCar car = Instantiate(carPrefab, carsContainer.transform).GetComponent<ParkingCar>();
        car.data = carData;
        car.graphics.sortingOrder = carData.sortingOrder;
        SetCarPosition(car);
        car.UpdateSprite();
        data.numberOfCreatedCars++;
        parkingCars.Add(car);
    }

    /// <summary>
    /// data must be read first, because every property and the calls below go through it. A running
    /// upgrade resumes before the cars are rebuilt.
    /// </summary>
    void Start()
    {
        data = Singleton<Player>.Instance.parkingData;
        if (data.upgradingInProgress)
        {
            ContinueUpgrading();
        }
        SelectUndergroundTurns();
        for (int i = 0; i < data.parkingCars.Count; i++)
        {
            ParkingCarData ccarData = data.parkingCars[i];
            if (ccarData.WasEnteringParking())
            {
                // A car caught entering is reset to Init and driven in again through
                // CreateParkingCar, which picks a fresh spot.
                ccarData.state = ParkingCarState.Init;
                CreateParkingCar(ccarData);
            }
            else if (ccarData.WasParked())
            {
                CreateSavedParkingCar(ccarData);
            }
            else
            {
                // Any other car was leaving. Cars already marked moving away were paid in
                // MoveSoldCarsAway; unmarked ones are paid now. Both are dropped from the save,
                // with i-- keeping the index on the next entry.
                if (!ccarData.isMovingAway)
                {
                    PaymentAnimation.Instance.DoNotShowNextAnimation();
                    Player.AddMoney(ccarData.price);
                }
                data.parkingCars.RemoveAt(i);
                i--;
            }
        }
        appearance.UpdateNumberOfCarsAndParkingCapacity();
        Singleton<Player>.Instance.SaveParking(data);
        // Uses the current spot count as the base, so the value is the capacity reached at
        // maxLevel from the present level.
        maxParkingSpots = GetCapacity(maxLevel);
        maxCapacitiesOnEraChange = GetListOfMaxCapacitiesOnEraChange();
    }

    /// <summary>
    /// Picks only among parked cars; null when none is parked.
    /// </summary>
    public ParkingCar GetRandomCar()
    {
        List<ParkingCar> car = parkingCars.FindAll(a => a.state == ParkingCarState.Parked);
        if (car.Count == 0) return null;
        return car[Random.Range(0, car.Count)];
    }

    public float UpgradingTimeLeft()
    {
        return upgradingTimeInSeconds - upgradingTimePassed;
    }

    /// <summary>
    /// Interpolates between minimum and maximum price by the share of ideal stands. For example,
    /// min 1000, max 3000, 3 of 4 stands gives 1000 + 2000 × 0.75 = 2500.
    /// </summary>
    long GetCarPrice(Subassembly subassembly)
    {
        return System.Convert.ToInt64(subassembly.carInformation.MinPrice() + (subassembly.carInformation.MaxPrice() - subassembly.carInformation.MinPrice()) * ((double)subassembly.idealPoints / Singleton<ProductionController>.Instance.numberOfStands));
    }

    long GetCarPrice(CarInformation carInformation, int idealPoints)
    {
        return System.Convert.ToInt64(carInformation.MinPrice() + (carInformation.MaxPrice() - carInformation.MinPrice()) * ((double)idealPoints / Singleton<ProductionController>.Instance.numberOfStands));
    }

    /// <summary>
    /// Builds the saved data for a freshly built car. The id comes from the incremented counter, so
    /// ids start at 1 and follow creation order.
    /// </summary>
    public void CreateParkingCar(Subassembly subassembly)
    {
        ParkingCar car = null;
        try
        {
            car = Instantiate(carPrefab, carsContainer.transform).GetComponent<ParkingCar>();
            car.data.typeId = subassembly.carInformation.id;
            car.data.idealPoints = subassembly.idealPoints;
            // Selling time is three times the car's Taps feature.
            car.data.sellingTime = subassembly.carInformation.features[CarParams.Taps] * 3f;
            car.SetParkingSpot(GetFirstFreeParkingSpot());
            data.numberOfCreatedCars++;
            car.data.id = numberOfCreatedCars;
            car.data.price = GetCarPrice(subassembly);
            parkingCars.Add(car);
            data.parkingCars.Add(car.data);
            ParkingDriver.Instance.MoveParkingCar(car, false);
            appearance.UpdateNumberOfCarsAndParkingCapacity();
            Tasks.Instance.CarWasBuilt(subassembly.carInformation);
            Singleton<Player>.Instance.SaveParking(data);
        }
        catch
        {
            // car?.data passes null when the object was never created; the payout uses the
            // recomputed price, not car data.
            DropCar(car, car?.data);
            PaymentAnimation.Instance.DoNotShowNextAnimation();
            Player.AddMoney(GetCarPrice(subassembly));
        }
    }

    /// <summary>
    /// Level, outside-spot and per-upgrade figures used by IsAtMaxLevel, FindFreeParkingSpots,
    /// NumberOfParkingSpots, GetCapacity and UpgradingCompleted.
    /// </summary>
    [HideInInspector]
    public int maxLevel = 49;

    [HideInInspector]
    public int maxNumberOfExternalParkingSpots = 34;

    [HideInInspector]
    public int spotsAddedAfterEachUpgrade = 8;

   

    [HideInInspector]
    public int level => data.level;

    /// <summary>
    /// Each tick adds upgradeAndBuildFrequency seconds of progress and checks for completion before
    /// waiting that long. UpgradingCompleted clears the flag, so the loop ends after one more wait
    /// and save.
    /// </summary>
    IEnumerator UpdateUpgrading()
    {
        while (upgradingInProgress)
        {
            data.upgradingTimePassed += Singleton<ProductionController>.Instance.upgradeAndBuildFrequency;
            if (upgradingTimePassed >= upgradingTimeInSeconds)
            {
                UpgradingCompleted();
            }
            yield return new WaitForSeconds(Singleton<ProductionController>.Instance.upgradeAndBuildFrequency);
            Singleton<Player>.Instance.SaveParking(data);
        }
    }

    /// <summary>
    /// The optional delay runs first. The flag is never cleared here, so later calls on the same
    /// instance add nothing even for a new upgrade.
    /// </summary>
    public IEnumerator TryToAddOfflineTimeForUpgrading(float delay, int offlineSeconds)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        if (upgradingInProgress && !offlineTimeForUpgradingWasAdded)
        {
            data.upgradingTimePassed += offlineSeconds;
            offlineTimeForUpgradingWasAdded = true;
        }
    }

    /// <summary>
    /// With maxLevel 49 this is true from level 48 on.
    /// </summary>
    public bool IsAtMaxLevel()
    {
        return level >= maxLevel - 1;
    }

    public void SkipUpgradeTime()
    {
        // Crystals are charged first; with too few nothing is skipped.
        if (!Player.SubtractCrystals(payButton.price))
        {
            return;
        }
        // Progress is set to the full time; completion then comes on the next tick of
        // UpdateUpgrading.
        if (upgradingInProgress)
        {
            data.upgradingTimePassed = upgradingTimeInSeconds;
            appearance.UpdateUpgradingTimeLeft();
        }
        AnalyticsEvents.EventsManagerMethods.OnBuildOrUpgradeTimeWasSkippedByPayingCrystals();
    }

    /// <summary>
    /// Adds the per-upgrade spots once for each level above 1 to the current spot count. For
    /// example, 20 spots and lvl 13 give 20 + 12 × 8 = 116; lvl 1 or less gives the base.
    /// </summary>
    int GetCapacity(int lvl)
    {
        int capacity = parkingSpotsNumber;
        for (int i = 0; i < lvl - 1; i++)
        {
            capacity += spotsAddedAfterEachUpgrade;
        }
        return capacity;
    }

    public List<ParkingCar> GetRandomParkingCars(float percent)
    {
        List<ParkingCar> randomParkingCars = new List<ParkingCar>();
        // At least one car is returned when there is one; no more are asked for than there are
        // cars not being sold.
        int numberOfCarsToGet = System.Convert.ToInt32(parkingCars.Count * percent);
        if (numberOfCarsToGet == 0)
        {
            numberOfCarsToGet++;
        }
        numberOfCarsToGet = Math.Min(numberOfCarsToGet, parkingCars.Count(a => !CarSeller.Instance.IsCurrentlySellingCar(a)));
        while (randomParkingCars.Count < numberOfCarsToGet)
        {
            // Draws random indices until enough distinct cars not being sold are found.
            int randomNumber = UnityEngine.Random.Range(0, parkingCars.Count);
            if (!randomParkingCars.Contains(parkingCars[randomNumber]) && !CarSeller.Instance.IsCurrentlySellingCar(parkingCars[randomNumber]))
            {
                randomParkingCars.Add(parkingCars[randomNumber]);
            }
        }
        return randomParkingCars;
    }

    /// <summary>
    /// Wraps each saved car's type, ideal points and id for the offline income calculation.
    /// </summary>
    public List<CarContainer> GetParkingCars()
    {
        List<CarContainer> carsOnDrive = new List<CarContainer>();
        foreach (ParkingCarData carData in data.parkingCars)
        {
            carsOnDrive.Add(new CarContainer(new Car((CarType)carData.typeId, carData.idealPoints), carData.id, false));
        }
        return carsOnDrive;
    }

    /// <summary>
    /// Any saved car whose id is missing from the calculator's list was sold offline, so it is
    /// dropped from both lists and destroyed. First throws if no live object carries that id.
    /// </summary>
    void RemoveCarsThatWereSoldWhenPlayerWasOffline(List<CarContainer> parkedCars)
    {
        for (int i = 0; i < data.parkingCars.Count; i++)
        {
            if (!parkedCars.Any(a => a.id == data.parkingCars[i].id))
            {
                ParkingCar carToDelete = parkingCars.First(a => a.data.id == data.parkingCars[i].id);
                parkingCars.Remove(carToDelete);
                Destroy(carToDelete.gameObject);
                data.parkingCars.RemoveAt(i);
                i--;
            }
        }
    }

    [HideInInspector]
    public bool upgradingInProgress => data.upgradingInProgress;

    /// <summary>
    /// The car park as the OLD save (SerializableParking, OfflineIncomeCalculator) reads it: ready, or upgrading.
    /// </summary>
    public States.ParkingState state
    {
        get { return upgradingInProgress ? States.ParkingState.Upgrading : States.ParkingState.Ready; }
        set { data.upgradingInProgress = value == States.ParkingState.Upgrading; }
    }

    /// <summary>
    /// The spots beyond the external ones are the underground ones.
    /// </summary>
    public int undergroundParkingSpotsNumber
    {
        get { return Math.Max(0, parkingSpotsNumber - maxNumberOfExternalParkingSpots); }
        // Keeps the outside part and replaces the underground part; for example, 40 spots set to
        // 10 become 34 + 10 = 44.
        set { data.parkingSpotsNumber = Math.Min(parkingSpotsNumber, maxNumberOfExternalParkingSpots) + value; }
    }

    /// <summary>
    /// Adverts watched to shorten the upgrade in progress.
    /// </summary>
    [HideInInspector]
    public int countOfUpgradeTimeReducesForAds;

    /// <summary>
    /// The cars made for the last completed OLD task (Zadania.KoniecZadania hands them on).
    /// </summary>
    [HideInInspector]
    public int carsOfCompletedTask;

    /// <summary>
    /// Each advert adds 45% of the full time, clamped to the total. For example, 600 s with 100
    /// passed becomes 370, then 640 clamped to 600; completion follows on the next tick.
    /// </summary>
    public void ReduceUpgradeTime()
    {
        if (upgradingInProgress)
        {
            float shortBy = 0.45f;
            countOfUpgradeTimeReducesForAds++;
            data.upgradingTimePassed += shortBy * upgradingTimeInSeconds;
            if (data.upgradingTimePassed > upgradingTimeInSeconds)
            {
                data.upgradingTimePassed = upgradingTimeInSeconds;
            }
            appearance.UpdateUpgradingTimeLeft();
            Singleton<Player>.Instance.SaveParking(data);
            AnalyticsEvents.EventsManagerMethods.OnBuildOrUpgradeTimeWasShortenedByWatchingAdvertisement();
        }
    }

    /// <summary>
    /// The time is the next level's base time times the quick-upgrade factor. The flag must be set
    /// before the coroutine starts, or its loop would end at once.
    /// </summary>
    public void StartUpgrading()
    {
        data.upgradingTimePassed = 0;
        countOfUpgradeTimeReducesForAds = 0;
        data.upgradingTimeInSeconds = UpgradeTimeAndPrice.Instance.GetParkingAndStorehouseUpgradeTime(level + 1) * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.ParkingUpgradeTime);
        data.upgradingInProgress = true;
        StartCoroutine(UpdateUpgrading());
        appearance.OnStartUpgrading();
        Player.SubtractMoney(upgradingPrice);
        Singleton<Player>.Instance.SaveParking(data);
        Singleton<Sounds>.Instance.PlaySound(SoundName.BuildingOrUpgradingStarted);
    }

    /// <summary>
    /// Removal runs before adding. The saved list then holds only known ids when it is compared,
    /// and the new id-less cars are never matched against it.
    /// </summary>
    public void OnOfflineIncomeWasCalculated(Production_line.OfflineIncome.Parking parking)
    {
        List<CarContainer> parkedCars = parking.GetParkedCars();
        RemoveCarsThatWereSoldWhenPlayerWasOffline(parkedCars);
        AddCarsThatWereBuildAndNotSoldWhenPlayerWasOffline(parkedCars);
        Singleton<Player>.Instance.SaveParking(data);
    }

    /// <summary>
    /// The local level shadows the property. Below level 4 only the outside spots count; from 4 on,
    /// underground ones do too.
    /// </summary>
    public int NumberOfParkingSpots()
    {
        int level = 4;
        if (this.level < level)
        {
            return Math.Min(maxNumberOfExternalParkingSpots, parkingSpotsNumber);
        }
        else
        {
            return parkingSpotsNumber;
        }
    }

    /// <summary>
    /// bInSpawn is set when rebuilding offline-built cars, so they are not counted as built again.
    /// </summary>
    public void CreateParkingCar(SubassemblyData subassemblyData, bool bInSpawn = false)
    {
        ParkingCar car = null;
        try
        {
            car = Instantiate(carPrefab, carsContainer.transform).GetComponent<ParkingCar>();
            car.data.typeId = subassemblyData.carInformation.id;
            car.data.sellingTime = subassemblyData.carInformation.features[CarParams.Taps] * 3f;
            car.data.price = GetCarPrice(subassemblyData.carInformation, subassemblyData.idealPoints);
            car.data.idealPoints = subassemblyData.idealPoints;
            data.numberOfCreatedCars++;
            car.data.id = numberOfCreatedCars;
            car.SetParkingSpot(GetFirstFreeParkingSpot());
            parkingCars.Add(car);
            data.parkingCars.Add(car.data);
            ParkingDriver.Instance.MoveParkingCar(car, false);
            appearance.UpdateNumberOfCarsAndParkingCapacity();
            if (!bInSpawn)
            {
                Tasks.Instance.CarWasBuilt(subassemblyData.carInformation);
            }
            Singleton<Player>.Instance.SaveParking(data);
        }
        catch
        {
            DropCar(car, car?.data);
            PaymentAnimation.Instance.DoNotShowNextAnimation();
            Player.AddMoney(GetCarPrice(subassemblyData.carInformation, subassemblyData.idealPoints));
        }
    }

    /// <summary>
    /// Removes the object when there is one; carData may be null, which removes nothing from the
    /// saved list.
    /// </summary>
    void DropCar(ParkingCar car, ParkingCarData carData)
    {
        if (car != null)
        {
            parkingCars.Remove(car);
            Destroy(car.gameObject);
        }
        data.parkingCars.Remove(carData);
    }

    /// <summary>
    /// Gives 0 followed by the capacities at levels 13, 31 and maxLevel. For example, a base of 20
    /// gives [0, 116, 260, 404].
    /// </summary>
    public List<int> GetListOfMaxCapacitiesOnEraChange()
    {
        List<int> maxCapacitiesOnEraChange = new List<int>() { 0 };
        List<int> levels = new List<int> { 13, 31, maxLevel };
        foreach (int level in levels)
        {
            maxCapacitiesOnEraChange.Add(GetCapacity(level));
        }
        return maxCapacitiesOnEraChange;
    }

    /// <summary>
    /// Same as GetRandomCar but never returns the given car.
    /// </summary>
    public ParkingCar GetRandomCar(ParkingCar car)
    {
        var cars = parkingCars.FindAll(a => a.state == ParkingCarState.Parked && a != car);
        if (cars.Count == 0) return null;
        return cars[Random.Range(0, cars.Count)];
    }


    /// <summary>
    /// Finds the waypoint whose id matches the saved spot; with no match the car keeps its prefab
    /// position and has no spot.
    /// </summary>
    private void SetCarPosition(ParkingCar car)
    {
        foreach (var item in ParkingDriver.Instance.parkingSpots)
        {
            if (item.id == car.data.parkingSpotId)
            {
                car.parkingSpot = item;
                car.sourceWaypoint = item;
                car.transform.position = item.transform.position;
                break;
            }
        }
    }

    public void OnStart()
    {
        appearance.UpdateParkingIsFullLabel();
        appearance.UpdateNumberOfCarsAndParkingCapacity();
    }

    /// <summary>
    /// Highest spot numbers leave first.
    /// </summary>
    List<ParkingCar> FindCarsToMoveAway()
    {
        var readyCars = parkingCars.FindAll(a => a.state == ParkingCarState.WaitingToLeave);
        return readyCars.OrderByDescending(a => a.GetParkingSpotNumber()).ToList();
    }

    /// <summary>
    /// The flag is cleared first so UpdateUpgrading's loop stops. Level and spots are raised and
    /// saved before the appearance, turns, sounds and events react.
    /// </summary>
    public void UpgradingCompleted()
    {
        data.upgradingInProgress = false;
        data.level++;
        data.parkingSpotsNumber += spotsAddedAfterEachUpgrade;
        Singleton<Player>.Instance.SaveParking(data);
        appearance.OnFinishUpgrading();
        SelectUndergroundTurns();
        Singleton<Sounds>.Instance.PlaySound(SoundName.BuildingOrUpgradingFinished);
        Singleton<Achievements>.Instance.SetAmountForAchievement(data.level + 1, AchievementType.Parking);
        AnalyticsEvents.EventsManagerMethods.OnUpgradeOfBuildingWasCompleted(AnalyticsEvents.Building.Parking, data.level);
        EventManager.TriggerEvent("Parking:upgradeCompleted");
    }

    /// <summary>
    /// Used by Start for a loaded save; the saved elapsed time is kept.
    /// </summary>
    private void ContinueUpgrading()
    {
        StartCoroutine(UpdateUpgrading());
        appearance.OnStartUpgrading();
    }

    /// <summary>
    /// Finishes the running upgrade now (the OLD timer label, SprawdzBrakCzasu, when no time is left).
    /// </summary>
    public void ZakonczUpgrade()
    {
        if (upgradingInProgress)
        {
            UpgradingCompleted();
        }
    }

    /// <summary>
    /// Cars moving away are not counted, so their spots count as free.
    /// </summary>
    public int GetParkingCarsNumber()
    {
        int carsCout = parkingCars.Count;
        return carsCout - parkingCars.FindAll(a => a.isMovingAway).Count;
    }
}
