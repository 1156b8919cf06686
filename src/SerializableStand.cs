using UnityEngine;
using States;
using System;

[Serializable]
public class SerializableStand
{
    public int standNumber = 0;
    public States.StandState state;

    public int level;
    public int accuracy = 0;
    public int durabilityMin = 0;
    public int unitsProduced = 0;

    public bool buildingInProgress = false;
    public bool upgradeInProgress = false;
    public float buildingTimePassed = 0;
    public float upgradeTimePassed = 0;

    /// <summary>
    /// Copies every saved field onto the live stand before calling SetState, so the state change
    /// sees the restored level and timers.
    /// </summary>
    public void Load(Stand standToUpdate)
    {
        standToUpdate.upgradeTimePassed = upgradeTimePassed;
        standToUpdate.buildingTimePassed = buildingTimePassed;
        standToUpdate.upgradeInProgress = upgradeInProgress;
        standToUpdate.buildingInProgress = buildingInProgress;
        standToUpdate.level = level;
        standToUpdate.accuracy = accuracy;
        standToUpdate.durabilityMin = durabilityMin;
        standToUpdate.unitsProduced = unitsProduced;
        standToUpdate.SetState(state, true);
    }

    /// <summary>
    /// standNumber is saved but never written back by Load; it only tells which stand a record
    /// belongs to.
    /// </summary>
    public SerializableStand(Stand stand)
    {
        standNumber = stand.standNumber;
        state = stand.state;
        level = stand.level;
        accuracy = stand.accuracy;
        durabilityMin = stand.durabilityMin;
        unitsProduced = stand.unitsProduced;

        buildingInProgress = stand.buildingInProgress;
        upgradeInProgress = stand.upgradeInProgress;

        buildingTimePassed = stand.buildingTimePassed;
        upgradeTimePassed = stand.upgradeTimePassed;
    }
}
