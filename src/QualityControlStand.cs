using System.Collections;
using UnityEngine;

/// <summary>
/// The last stop of a finished car before the car park: one car at a time is checked for a while.
/// </summary>
public class QualityControlStand : Singleton<QualityControlStand>
{
    public float workTimeInSeconds = 10f;

    Subassembly subassembly;

    public bool IsEmpty()
    {
        return subassembly == null;
    }

    public IEnumerator StartWork(Subassembly car)
    {
        subassembly = car;
        yield return new WaitForSeconds(workTimeInSeconds * Singleton<Bonuses>.Instance.GetReduceQualityControlTime() * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.FinalStandControlTime) / OfflineIncomeManager.timeScale);
        subassembly = null;
        car.MoveToNextWaypoint(false);
        // A car finished on the last stand meanwhile waits for this place.
        ProductionController controller = Singleton<ProductionController>.Instance;
        controller.stands[controller.numberOfStands - 1].TryToPassOnSubassembly();
    }
}
