/// <summary>
/// Kinds of tasks: produce cars, train workers, upgrade buildings, tap, and produce undeveloped
/// cars.
/// </summary>
public enum TaskType
{
    ProduceCars,
    TrainWorkers,
    UpgradeBuildings,
    Tap,
    ProduceNotDevelopedCars
}
