/*
 * Coroutines that wait a given number of seconds and then resume a stand's work after a delay.
 * CheckStates corrects the stand's state against the storehouse's materials and whether a
 * subassembly is present, then saves the stand's data to the player. BuildingContinueManager
 * resumes building or upgrading, and WorkContinueManager resumes the production line.
 */
using System.Collections;
using UnityEngine;

public partial class Stand : MonoBehaviour
{
    public IEnumerator CheckStates(float InTime)
    {
        yield return new WaitForSeconds(InTime);

        // A stand left in Production with no subassembly, or Broken while unitsProduced is still
        // under GetDurabilityMax(), is put back to Ready or NoMaterials.
        if ((subassembly == null && state == StandState.Production) ||
            (data.state == StandState.Broken && unitsProduced < GetDurabilityMax()))
        {
            data.state = (Singleton<Storehouse>.Instance.IsThereEnoughMaterials(number) == true)
                            ? StandState.Ready : StandState.NoMaterials;
            // The checks below run after this block, so they see whatever subassembly holds after
            // NextSubassembly.
            NextSubassembly();
            appearance.VisualizeState(true);
        }

        //--------------------------------------------------------------------------------------

        if (WasBuilt() == true)
        {
            // Broken, Production and Upgrading are left alone, so a stand mid-work or broken is
            // not overwritten with NoMaterials.
            if (state != StandState.Broken &&
                state != StandState.Production &&
                state != StandState.Upgrading &&
                Singleton<Storehouse>.Instance.IsThereEnoughMaterials(number) == false)
            {
                data.state = StandState.NoMaterials;
                appearance.VisualizeState(true);
            }
        }

        //--------------------------------------------------------------------------------------

        if (subassembly == null)
        {
            appearance.HideProgressbar();
            TryToFinishWorkOfWorker();
        }

        //--------------------------------------------------------------------------------------

        if (subassembly == null)
        {
            // This undoes the NoMaterials mark once the storehouse can supply the stand again.
            if (state == StandState.NoMaterials && Singleton<Storehouse>.Instance.IsThereEnoughMaterials(number) == true)
            {
                data.state = StandState.Ready;
                NextSubassembly();
                appearance.VisualizeState(true);
            }
        }

        // Runs on every call, even when no state changed.
        Singleton<Player>.Instance.SaveStand(number, data);
    }

    public IEnumerator BuildingContinueManager(float InTime)
    {
        yield return new WaitForSeconds(InTime);

        // Building takes precedence: if both flags are true, only ContinueBuilding runs.
        if (buildingInProgress == true)
        {
            ContinueBuilding();
        }
        else if (upgradingInProgress == true)
        {
            ContinueUpgrading();
        }
    }

    public IEnumerator WorkContinueManager(float InTime)
    {
        yield return new WaitForSeconds(InTime);

        ContinueWorkOfProductionLine();
    }
}
