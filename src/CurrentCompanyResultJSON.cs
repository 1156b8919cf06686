/// <summary>
/// A company ranking entry with that company's position added as rank.
/// </summary>
public class CurrentCompanyResultJSON
{
	public System.String company_name { get; set; }
    public System.Int32 non_cheater_members_count { get; set; }
    public System.UInt64 fans_sum { get; set; }
    public System.Int32 rank { get; set; }
}
