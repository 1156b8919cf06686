/// <summary>
/// Plain data holders for raw material boxes and scientist state, with preset starting values.
/// </summary>
public class RawMaterialsData
{
    public RawMaterialBoxes rawMaterialBoxes;
}
public class ScientistsData
{
    public float points;
    public int numberOfScientists = 1;
    public float time = 7f;
    public bool unlockingIsInProgress = true;
}
