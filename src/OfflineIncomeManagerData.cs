/// <summary>
/// The offline income shown in the panel until it is taken.
/// </summary>
public class OfflineIncomeManagerData
{
    public bool incomeWasTaken = true;
    public long income;
    public int workerWages;
    public int offlineSeconds;
}
