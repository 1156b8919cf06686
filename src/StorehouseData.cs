using System.Collections.Generic;
using States;

public class StorehouseData
{
    public int level;
    /// <summary>
    /// Each storehouse starts with 100 places until its saved value replaces this.
    /// </summary>
    public int capacity = 100;
    /// <summary>
    /// Raw material stock by the number of the stand it is for, counted from 1.
    /// </summary>
    public Dictionary<int, int> rawMaterials = new Dictionary<int, int>();
    public float upgradingTimePassed;
    public float upgradingTimeInSeconds;
    public bool upgradingInProgress;
    public StorehouseState state = StorehouseState.Unlocked;
    public int unblockedRawMaterialsCount;
}
