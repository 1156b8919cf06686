/*
 * Builds the car models lazily from the CarType enum and Car.CarTable, and copies onto them the
 * levels kept in the player's production data. It then points that data's car list at the built
 * objects, so later level changes are written by Save. A car's status comes from the developed-car
 * list and the player's prestige. Prices are recomputed on Start and after every upgrade, and each
 * upgrade also saves. EndDevelopment records a finished model, makes it the manufactured car,
 * refreshes the statuses, saves, and reports the event to analytics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Production_line.OfflineIncome;
using UnityEngine;

/// <summary>
/// The car models, their development and upgrade levels, and the car now being manufactured.
/// Its saved state is the player's productionData.
/// </summary>
public class Production : Singleton<Production>
{
    public int upgradeOfCarPercentForLevel = 5;

    [HideInInspector]
    public CarInformation selectedCar;

    /// <summary>
    /// Prestige a model needs before it can be developed, in car id order.
    /// </summary>
    static readonly int[] prestigeRequired = { 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 5, 6, 7, 8, 9, 10 };

    /// <summary>
    /// Indexed by (int)CarType and passed as the localization key, so its order must follow the
    /// enum.
    /// </summary>
    public static readonly string[] carNames = { "Compact", "Sedan", "Hatchback", "Minivan", "Coupe", "Kombi", "Kabriolet", "Suv", "Limuzyna", "Terenowy", "Van", "Auto dostawcze", "Ciężarówka", "Pick-up", "Duże coupe", "Wywrotka" };

    List<CarInformation> _cars;

    /// <summary>
    /// Read through Player on every use, so replacing Player's productionData takes effect without
    /// a reset here.
    /// </summary>
    ProductionData data => Singleton<Player>.Instance.productionData;

    public List<CarInformation> cars
    {
        get
        {
            // The first read of cars builds the list; later reads return the same list.
            if (_cars == null)
            {
                CreateCars();
            }
            return _cars;
        }
    }

    /// <summary>
    /// First throws if no model has the saved id.
    /// </summary>
    public CarInformation currentlyManufacturedCar => cars.First(x => x.id == data.currentlyManufacturedCarId);

    void Start()
    {
        UpdateCarPrices();
    }

    /// <summary>
    /// The models from the car table, with the levels the player has saved.
    /// </summary>
    void CreateCars()
    {
        _cars = new List<CarInformation>();
        // Enum.GetValues yields members in order of their underlying values, and each car's id is
        // that value, so prestigeRequired and carNames line up with id.
        foreach (CarType carType in Enum.GetValues(typeof(CarType)))
        {
            // Every model starts as TooLowPrestige; UpdateStatuses at the end sets the real
            // status.
            CarInformation car = new CarInformation(carType, CarStatus.TooLowPrestige, Car.CarTable[carType], (int)carType, false);
            // Saved entries are matched by id, so a model missing from the save keeps its default
            // levels.
            CarInformation saved = data.cars.FirstOrDefault(x => x.id == car.id);
            if (saved != null)
            {
                car.carValueLevel = saved.carValueLevel;
                car.projectDevelopmentLevel = saved.projectDevelopmentLevel;
                car.carConstructionTimeLevel = saved.carConstructionTimeLevel;
            }
            _cars.Add(car);
        }
        // The saved list now holds the live objects, so level increments reach the data Save
        // writes; saved ids with no enum member are dropped here.
        data.cars = _cars;
        // _cars is already set, so cars does not call CreateCars again from here.
        UpdateStatuses();
    }

    void UpdateStatuses()
    {
        foreach (CarInformation car in cars)
        {
            if (data.developedCars.Contains(car.id))
            {
                car.carStatus = CarStatus.Developed;
            }
            else if (car.carStatus != CarStatus.DevelopmentInProgress)
            {
                // A model in development keeps its status; otherwise, for example, id 5 needs
                // prestige 2 or more.
                car.carStatus = prestigeRequired[car.id] <= Singleton<Player>.Instance.prestige ? CarStatus.CanBeDeveloped : CarStatus.TooLowPrestige;
            }
        }
    }

    public void UpdateCarPrices()
    {
        foreach (CarInformation car in cars)
        {
            car.SetCarPrice();
        }
    }

    public string GetHumanizedCarType(CarInformation car)
    {
        return GetHumanizedCarType(car.carType);
    }

    public string GetHumanizedCarType(CarType carType)
    {
        return I2.Loc.LocalizationManager.GetTextTranslation(carNames[(int)carType]);
    }

    public Sprite GetCarSprite(int id)
    {
        // Two sprites per model in the folder's load order, so id 3 picks index 6; the whole
        // folder is loaded on each call.
        return Resources.LoadAll<Sprite>("Sprites/Cars")[id * 2];
    }

    public long GetCarMaxPrice(int id)
    {
        return cars.First(x => x.id == id).MaxPrice();
    }

    /// <summary>
    /// The developed models with the highest price, most expensive first.
    /// </summary>
    public List<CarInformation> GetMostExpensiveCars(int count)
    {
        // Returns fewer than count when fewer models are developed.
        return cars.Where(x => x.carStatus == CarStatus.Developed).OrderByDescending(x => x.MaxPrice()).Take(count).ToList();
    }

    /// <summary>
    /// Each level costs twice the one before, starting from five of the car's top prices.
    /// </summary>
    public long GetPriceOfUpgrade(CarInformation car, int level)
    {
        // With startMaxPrice 1000, level 0 costs 5000 and level 3 costs 40000; Convert.ToInt64
        // rounds the double and throws if it exceeds long.
        return Convert.ToInt64(car.startMaxPrice * 5 * Math.Pow(2, level));
    }

    public void AddCarValueLevel(CarInformation car)
    {
        car.carValueLevel++;
        OnLevelAdded();
    }

    public void AddProjectDevelopmentLevel(CarInformation car)
    {
        car.projectDevelopmentLevel++;
        OnLevelAdded();
    }

    public void AddCarConstructionTimeLevel(CarInformation car)
    {
        car.carConstructionTimeLevel++;
        OnLevelAdded();
    }

    void OnLevelAdded()
    {
        // Prices are recomputed before the save so the written levels and prices agree.
        UpdateCarPrices();
        Save();
    }

    public bool CanDevelopAnyCar()
    {
        // Prestige may have changed since the last refresh, so statuses are recomputed before the
        // check.
        UpdateStatuses();
        return cars.Any(x => x.carStatus == CarStatus.CanBeDeveloped);
    }

    /// <summary>
    /// A developed model goes into production at once.
    /// </summary>
    public void EndDevelopment(int id)
    {
        // The guard keeps a model from appearing twice when it is developed again.
        if (!data.developedCars.Contains(id))
        {
            data.developedCars.Add(id);
        }
        data.endOfDevelopment[id] = DateTime.UtcNow;
        data.currentlyManufacturedCarId = id;
        UpdateStatuses();
        Save();
        // Analytics runs after the save, using the model's type rather than its id.
        AnalyticsEvents.EventsManagerMethods.OnCarWasDeveloped(cars.First(x => x.id == id).carType);
    }

    void Save()
    {
        Singleton<Player>.Instance.SaveProduction(data);
    }
}
