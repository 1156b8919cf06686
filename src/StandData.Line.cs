/// <summary>
/// Saved state of a stand of the production line (the class in StandData.cs is another program's).
/// </summary>
public class StandData
{
    public StandState state;
    public int level;
    public bool buildingInProgress;
    public float buildingTimePassed;
    public float finalBuildingTimeInSeconds;
    public bool upgradingInProgress;
    public float upgradingTimePassed;
    public float upgradingTimeInSeconds;
    public int productionTaps;
    public int unitsProduced;
}
