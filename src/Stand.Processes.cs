/*
 * Runs a stand's timed work as coroutines: a tap wait followed by instant taps for a worker that
 * isn't training, and upgrade and build timers that add a fixed step to saved elapsed time, check
 * completion, save, then wait that step.
 */
using System.Collections;
using UnityEngine;

public partial class Stand : MonoBehaviour
{
	private IEnumerator Training()
	{
		// Seconds for one tap, scaled by the energy and perk multipliers.
		float num = this.oneTapDuration * this.EnergyMultiplier() * this.PerkSpeedAtOneShiftMultiplier();
		if (Singleton<OfflineIncomeManager>.Instance.isSpeedUpOn())
		{
			// With speed-up on, waits for all remaining taps at once; for example 10 needed, 4
			// done and 0.5 s each gives 3 s.
			float num2 = (float)(this.productionTapsNeeded - this.productionTaps) * num;
			yield return new WaitForSeconds(num2);
		}
		else
		{
			yield return new WaitForSeconds(num);
		}
		if (this.worker != null && !this.worker.trains)
		{
			// The worker is rechecked on every pass, so tapping stops if it leaves or starts
			// training.
			while (this.productionTaps < this.productionTapsNeeded && this.worker != null && !this.worker.trains)
			{
				this.InstantTap(true);
			}
		}
		this.TryToFinishWorkOfWorker();
		yield break;
	}

	private IEnumerator UpgradingProccess()
	{
		while (this.upgradingInProgress)
		{
			this.data.upgradingTimePassed += Singleton<ProductionController>.Instance.upgradeAndBuildFrequency;
			if (this.upgradingTimePassed >= this.upgradingTimeInSeconds)
			{
				this.UpgradingCompleted();
			}
			// The tick that completes the upgrade is saved after UpgradingCompleted runs.
			Singleton<Player>.Instance.SaveStand(this.number, this.data);
			yield return new WaitForSeconds(Singleton<ProductionController>.Instance.upgradeAndBuildFrequency);
		}
		yield break;
	}

	private IEnumerator BuildingProccess()
	{
		while (this.buildingInProgress)
		{
			this.data.buildingTimePassed += Singleton<ProductionController>.Instance.upgradeAndBuildFrequency;
			if (this.buildingTimePassed >= this.finalBuildingTimeInSeconds)
			{
				this.BuildingFinished();
			}
			Singleton<Player>.Instance.SaveStand(this.number, this.data);
			yield return new WaitForSeconds(Singleton<ProductionController>.Instance.upgradeAndBuildFrequency);
		}
		yield break;
	}
}
