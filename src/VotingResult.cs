/// <summary>
/// Holds one voting result: the top three places and its dates, all kept as strings.
/// </summary>
public class VotingResult
{
    public string first_place;
    public string second_place;
    public string third_place;
    public string date;
    public string started_at;
}
