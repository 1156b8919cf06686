/*
 * Copies a stand's number, state, level, stats, production count and build or upgrade progress
 * into plain fields, and Load pushes the saved values back onto a Stand.
 */
using UnityEngine;
using States;
using System;

[Serializable]
public class SerializableStand
{
    public int standNumber = 0;
    public StandState state;

    public int level;
    public int accuracy = 0;
    public int durabilityMin = 0;
    public int unitsProduced = 0;

    public bool buildingInProgress = false;
    public bool upgradeInProgress = false;
    public float buildingTimePassed = 0;
    public float upgradeTimePassed = 0;

    public void Load(Stand standToUpdate)
    {
        standToUpdate.data.upgradingTimePassed = upgradeTimePassed;
        standToUpdate.data.buildingTimePassed = buildingTimePassed;
        standToUpdate.data.upgradingInProgress = upgradeInProgress;
        standToUpdate.data.buildingInProgress = buildingInProgress;
        standToUpdate.data.level = level;
        standToUpdate.accuracy = accuracy;
        standToUpdate.durablityMin = durabilityMin;
        standToUpdate.data.unitsProduced = unitsProduced;
        // State is applied last, after the level, progress flags and timers are in place, so the
        // state change sees the restored data.
        standToUpdate.ChangeState(state);
    }

    public SerializableStand(Stand stand)
    {
        standNumber = stand.number;
        state = stand.state;
        level = stand.level;
        accuracy = stand.accuracy;
        durabilityMin = stand.durablityMin;
        unitsProduced = stand.unitsProduced;

        // The building flag is read from stand.data, while the upgrade flag and both timers are
        // read from the stand itself.
        buildingInProgress = stand.data.buildingInProgress;
        upgradeInProgress = stand.upgradingInProgress;

        buildingTimePassed = stand.buildingTimePassed;
        upgradeTimePassed = stand.upgradingTimePassed;
    }
}
