/*
 * Converts a Storehouse to a serializable snapshot and back. The constructor copies its scalar
 * fields and wraps each raw material. Load writes those values back onto a live storehouse and
 * matches raw materials by number.
 */
using System.Collections.Generic;
using States;

[System.Serializable]
public class SerializableStorehouse
{
    public List<SerializableRawMaterial> rawMaterials;
    public StorehouseState state;
    public int capacity;
    public float upgradeTimePassed;
    public bool upgradeInProgress;
    public int unblockedRawMaterialsCount;
    public int level;

    public SerializableStorehouse(Storehouse storehouse)
    {
        // Any state other than Locked is saved as Unlocked, so only those two values are ever
        // stored.
        state = storehouse.storehouseState == StorehouseState.Locked ? StorehouseState.Locked : StorehouseState.Unlocked;
        capacity = storehouse.capacity;
        level = storehouse.level;
        upgradeTimePassed = storehouse.upgradingTimePassed;
        upgradeInProgress = storehouse.upgradingInProgress;
        unblockedRawMaterialsCount = storehouse.unblockedRawMaterialsCount;

        rawMaterials = new List<SerializableRawMaterial>();
        foreach (var rawMaterial in storehouse.rawMaterials)
        {
            rawMaterials.Add(new SerializableRawMaterial(rawMaterial));
        }
    }

    public void Load(Storehouse storehouse)
    {
        // A capacity of zero is read as no saved data, and the storehouse is left unchanged.
        if (this.capacity == 0)
        {
            return;
        }
        storehouse.upgradingTimePassed = this.upgradeTimePassed;
        storehouse.upgradingInProgress = this.upgradeInProgress;
        storehouse.storehouseState = this.state;
        storehouse.capacity = this.capacity;
        storehouse.level = this.level;
        storehouse.unblockedRawMaterialsCount = this.unblockedRawMaterialsCount;

        // The loop walks the live storehouse's materials and pulls from each the first saved entry
        // with the same number.
        foreach (var rawMaterial in storehouse.rawMaterials)
        {
            rawMaterials.Find(x => x.number == rawMaterial.number).UpdateRawMaterialWithStoredData(rawMaterial);
        }
    }
}
