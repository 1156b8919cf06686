/*
 * Exposes the stand's building progress, which is read from its data object, and handles finishing
 * construction, starting the worker, passing parts down the production line, counting repair taps
 * and picking the stand's analytics label. When building finishes, the stand moves to the
 * NoMaterials state and then notifies ProductionController and the event system. Before a part is
 * handed on, the storehouse is checked for materials.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public partial class Stand : MonoBehaviour
{
	[HideInInspector]
	public float buildingTimePassed
    {
        get
        {
			return data.buildingTimePassed;
        }
    }

    private IEnumerator TryToShowTutorial()
    {
        yield break;
    }

    [HideInInspector]
    public int productionTaps
    {
        get
        {
            return data.productionTaps;
        }
    }

    /// <summary>
    /// Stores the current result of GetBuildingTimeSec in data, so later reads of
    /// finalBuildingTimeInSeconds return this snapshot.
    /// </summary>
    public void SetFinalBuildingTimeInSeconds()
    {
        data.finalBuildingTimeInSeconds = GetBuildingTimeSec();
    }

    public float WorkTimeOfWorkerInSeconds()
    {
        // Time left for the worker is the total building time minus the building work, so 60 s
        // total with 20 s of building work gives 40 s.
        return buildingTimeInSeconds - WorkForBuildingInSeconds();
    }

    public void BuildingFinished()
    {
        // The stand starts idle until materials arrive, and buildingInProgress is cleared before
        // the completion effects run.
        ChangeState(StandState.NoMaterials);
        data.buildingInProgress = false;
        StartCoroutine(appearance.ShowParticlesOfCompleting());
        StartCoroutine(UpdateSmoke());
        // The building price is charged only here, when construction completes.
        Player.SubtractMoney(buildingPrice);
        Singleton<Sounds>.Instance.PlaySound(SoundName.BuildingOrUpgradingFinished);
        StartCoroutine(appearance.DestroyTimerContainer());
        Destroy(appearance.buildingAndUpgradingAnimationContainer);
        Singleton<ProductionController>.Instance.OnStandWasBuilt(this);
        EventManager.TriggerEvent("Stand:built");
    }

    public void SetFinalBuildingTime()
    {
        data.finalBuildingTimeInSeconds = GetBuildingTimeSec();
    }

    private IEnumerator ContinueWorkOfProductionLine(float time)
    {
		yield break;
	}

	[HideInInspector]
	public float finalBuildingTimeInSeconds
    {
		get
		{
			return data.finalBuildingTimeInSeconds;
		}
	}

	private void VisualizeEnoughly()
    {
        if (IsReadyForSubassembly() && Singleton<Storehouse>.Instance.FirstMaterialsAreAvailable() && subassembly == null)
        {
            StartCoroutine(Singleton<Subassemblies>.Instance.ContinueBuildingOfSubassembly(1453f));
        }

        // Without enough materials the stand waits for them, and the return skips passing a part
        // down the line.
        if (!Singleton<Storehouse>.Instance.IsThereEnoughMaterials(number))
        {
            ChangeState(StandState.NoMaterials);
            return;
        }

        var stand = Singleton<ProductionController>.Instance.FindNextStandInProductionLine(number);
        // The next stand takes this stand's part, the first stand's too.
        if (stand != null && Singleton<ProductionController>.Instance.SubassemblyCanBeMoved(stand))
        {
            stand.MoveComponentFromPreviousStand();
		}
	}
	
	public void StartAnimationOfProductionLine()
	{
		// Returns with no animation when the stand has no worker, when the worker is training, or
		// when CanWorkerWork refuses.
		if (!(worker != null) || worker.trains || !CanWorkerWork())
		{
			return;
		}
		appearance.workerAnimation.StartWorkingAnimation();
		StartCoroutine(WorkOfWorker());
	}

	private IEnumerator UpdateUpgrading()
    {
		yield break;
	}

	public void Repair()
    {
        A++;
        // Repair finishes only on the tap where A equals clicksToRepair.
        if (A == clicksToRepair)
        {
            RepairCompleted();
        }
        Singleton<Tutorial>.Instance.TryToHide(TutorialStep.RepairOfStand);
    }

    private bool IsFinalStand()
    {
        // Stands are numbered from 1, so the last one has the same number as the stand count.
        return number == Singleton<ProductionController>.Instance.numberOfStands;
    }

    public void ContinueBuilding()
    {
        StartCoroutine(appearance.UpdateBuildingUI());
        StartCoroutine(BuildingProccess());
    }

    private AnalyticsEvents.Building GetStand()
    {
        if (number == 1)
        {
            return AnalyticsEvents.Building.Stand1;
        }

        if (number == 2)
        {
            return AnalyticsEvents.Building.Stand2;
        }

        if (number == 3)
        {
            return AnalyticsEvents.Building.Stand3;
        }

        if (number == 4)
        {
            return AnalyticsEvents.Building.Stand4;
        }
        // Any number other than 1 to 4 is reported as Stand5.
        return AnalyticsEvents.Building.Stand5;
    }

    public bool StandWillSoonRequireMaintenance()
    {
        // True once output reaches the lower durability bound, so a bound of 50 makes this true
        // from the 50th unit.
        return unitsProduced >= GetDurabilityMin();
    }
}
