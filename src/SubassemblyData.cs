using System;

/// <summary>
/// Saved state of a part on the production line.
/// </summary>
public class SubassemblyData
{
    public int targetWaypoint;
    public int upgradeLevel;
    public long priceOfMaterials;
    public bool skipRestOfStands;
    public int idealPoints;
    public SubassemblyState state;
    public CarInformation carInformation;
    public bool wasPaid;

    /// <summary>
    /// Twice the materials used so far, raised by the share of ideal parts as a car's price is.
    /// </summary>
    public long GetPrice()
    {
        return Convert.ToInt64(priceOfMaterials * 2 * (1 + (double)idealPoints / Singleton<ProductionController>.Instance.numberOfStands));
    }
}
