using System;
using System.Collections.Generic;
using Assets.Scripts.Production_line.OfflineIncome;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Stores production data related to cars and their manufacturing status.
/// Includes information on current car manufacturing, car information details, and development status.
/// </summary>
public class ProductionData
{
    public int currentlyManufacturedCarId;

    public List<CarInformation> cars = new List<CarInformation>();

    /// <summary>
    /// Car 0 counts as developed from the start.
    /// </summary>
    public List<int> developedCars = new List<int>
    {
        0
    };

    public Dictionary<int, DateTime> endOfDevelopment = new Dictionary<int, DateTime>();
}

/// <summary>
/// Provides details about a car, including its type, status, features, and pricing information.
/// Supports dynamic updates and upgrades for car pricing and construction.
/// </summary>
public class CarInformation
{
    /// <summary>
    /// Stores car type, car status, the car features, the constraints on changing features.
    /// Also stores min and max car price to which it can be sold and the ID of the car.
    /// </summary>
    [JsonIgnore] public CarType carType;

    [JsonIgnore] public CarStatus carStatus;
    [JsonIgnore] public Dictionary<CarParams, int> features;
    [JsonIgnore] public long startMinPrice;
    [JsonIgnore] public long startMaxPrice;
    public int id;

    public int carValueLevel;
    public int projectDevelopmentLevel; //Changes min price
    public int carConstructionTimeLevel;

    public float AccelerationOfConstructionTime()
    {
        var totalAcceleration =
            carConstructionTimeLevel * Singleton<Production>.Instance.upgradeOfCarPercentForLevel / 100f;
        // Each level shortens build time by upgradeOfCarPercentForLevel percent; with 5% per
        // level, level 4 gives 0.8. Levels above 100 divided by that percent make the result zero
        // or negative.
        return 1f - totalAcceleration;
    }

    /// <summary>
    /// Calculates total construction time. Multiplies the number of stands by a constant and the taps feature of the car.
    /// </summary>
    public float GetCarConstructionTime()
    {
        var toLow = 3f;
        // Throws KeyNotFoundException if features lacks Taps, and NullReferenceException while
        // features is still null after deserialization.
        var priceCarTimeNormalization = features[CarParams.Taps];
        return Singleton<ProductionController>.Instance.numberOfStands * toLow * priceCarTimeNormalization;
    }

    public long MinPrice()
    {
        // Example: start min 1000, level 3, 5% per level adds 150, giving 1150.
        var percentOfCarMinPriceIncrease = projectDevelopmentLevel *
                                           Singleton<Production>.Instance
                                               .upgradeOfCarPercentForLevel / 100f *
                                           startMinPrice;
        return System.Convert.ToInt64(startMinPrice + percentOfCarMinPriceIncrease);
    }

    public long MaxPrice()
    {
        var percentOfCarMaxPriceIncrease = carValueLevel *
                                           Singleton<Production>.Instance
                                               .upgradeOfCarPercentForLevel / 100f *
                                           startMaxPrice;
        return System.Convert.ToInt64(startMaxPrice + percentOfCarMaxPriceIncrease);
    }

    public CarInformation(CarType cType, CarStatus cStatus, Dictionary<CarParams, int> parameters, int cId,
        bool setCarPrice = true)
    {
        carType = cType;
        carStatus = cStatus;
        features = parameters;
        id = cId;
        // Deserialization passes null parameters, so the price is left unset here and set later
        // through TryToSetCarPrice once features are restored.
        if (!ObjectCreatedInJsonDeserialization(parameters) && setCarPrice)
            SetCarPrice();
    }

    public void TryToSetCarPrice()
    {
        // Both start prices are JsonIgnore, so after loading they are zero; this refills them only
        // then and never overwrites prices already set.
        if (startMinPrice == 0 && startMaxPrice == 0)
            SetCarPrice();
    }

    /// <summary>
    /// Sets the starting min and max price from the cost of materials, the selling upgrade and the player's price bonus.
    /// </summary>
    public void SetCarPrice()
    {
        startMinPrice = Convert.ToInt64(GetPriceOfMaterials() * 2 *
                                        Singleton<CompanyUpgrades>.Instance.GetUpgradeMultiplier(
                                            CompanyUpgradeType.SellingCarsAtHigherPrices, false));
        // The player bonus is applied after the upgrade multiplier. Example: materials 100,
        // multiplier 1.5 gives 300; a 10% bonus adds 30, so min is 330 and max is 660.
        startMinPrice += Convert.ToInt64(startMinPrice * (Singleton<Player>.Instance.percentOfIncreasePriceOfCars /
                                                          100f)); //Minimum car price + percentage
        // Max is always derived from the final min, so it includes the player bonus too.
        startMaxPrice = startMinPrice * 2;
    }

    public long GetPriceOfMaterials()
    {
        return Singleton<Storehouse>.Instance.GetPriceOfMaterialsNeededToBuildCar(features);
    }

    private bool ObjectCreatedInJsonDeserialization(Dictionary<CarParams, int> features)
    {
        return features == null;
    }
}
