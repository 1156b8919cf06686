/*
 * Tracks one stand's state for offline income: whether it is built, its remaining upgrade time, a
 * clamped chance for ideal parts, and a wear counter. Callers report each unit with
 * OnUnitWasProduced, test IsStandBroken against the limit, and reset the counter with RepairStand.
 */
using System;
using System.Diagnostics;

namespace Production_line.OfflineIncome {
public class OfflineStand {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TimeSpan upgradeTimeRemaining;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private decimal chanceForIdealPart;
    private readonly bool isBuilt;
    private int unitsProduced;
    private int maxUnitsProducedBeforeBreak;
    public decimal ChanceForIdealPart { get => this.chanceForIdealPart; private set => this.chanceForIdealPart = value; }
    public int GetUnitsProduced() => this.unitsProduced;
    public int Id { get => this.id; private set => this.id = value; }
    public TimeSpan UpgradeTimeRemaining { get => this.upgradeTimeRemaining; private set => this.upgradeTimeRemaining = value; }
    public OfflineStand(int id, bool isBuilt, TimeSpan upgradeTimeRemaining, decimal chanceForIdealPart = 0, int unitsProduced = 0, int maxUnitsProducedBeforeBreak = 0) {
        // Values above 0.5 become 0.49 before the range check, so 0.7 is stored as 0.49, and only
        // negative values throw.
        if (chanceForIdealPart > 0.5m) chanceForIdealPart = 0.49m;
        if (chanceForIdealPart < 0m || chanceForIdealPart > 0.5m) {
            throw new ArgumentOutOfRangeException("chanceForIdealPart must be in range <0f; 0.5f> but was " + chanceForIdealPart);
        }
        this.Id = id;
        this.UpgradeTimeRemaining = upgradeTimeRemaining;
        this.isBuilt = isBuilt;
        this.ChanceForIdealPart = chanceForIdealPart;
        this.unitsProduced = unitsProduced;
        this.maxUnitsProducedBeforeBreak = maxUnitsProducedBeforeBreak;
    }
    /// <summary>
    /// Only the counter is reset; the break limit stays the same.
    /// </summary>
    public void RepairStand() => this.unitsProduced = 0;
    /// <summary>
    /// A zero or negative remaining time counts as not upgrading.
    /// </summary>
    public bool IsUpgrading() => this.UpgradeTimeRemaining > TimeSpan.Zero;
    public void OnUnitWasProduced() => this.unitsProduced++;
    public bool IsBuilt() => this.isBuilt;
    /// <summary>
    /// With the default limit of 0, a new stand counts as broken at once. With a limit of 3, it
    /// breaks after the third unit.
    /// </summary>
    public bool IsStandBroken() => this.unitsProduced >= this.maxUnitsProducedBeforeBreak;
}
}
