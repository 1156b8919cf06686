/// <summary>
/// Identifies each of the twenty quick upgrades, covering times, prices, multipliers, capacity,
/// production and other bonuses; UpgradeSprite pairs these values with sprites.
/// </summary>
public enum QuickUpgradeType
{
    SellTime,
    PlayersTapingPower,
    ProductionLine,
    RawMaterialPrices,
    IncomeMultiplier,
    FinalStandControlTime,
    SuperPlaneMoney,
    ComboTime,
    StorehouseUpgradeTime,
    CarDevelopmentTime,
    ParkingUpgradeTime,
    PrestigeMoney,
    StandUpgradeTime,
    ComboMultiplier,
    Gnome,
    CarDevelopmentPrice,
    StorehouseWorkTime,
    SuperPlaneChances,
    StorehouseCapacity,
    SellMultipleCarsAtOnce,
}
