/// <summary>
/// One company's ranking entry: name, non-cheater member count and total fans.
/// </summary>
public class CompanyResultJSON
{
	public System.String company_name { get; set; }
    public System.Int32 non_cheater_members_count { get; set; }
    public System.UInt64 fans_sum { get; set; }
}
