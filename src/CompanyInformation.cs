/// <summary>
/// Wraps a company's details to report membership as count/limit and to decide joining, which needs
/// enough player prestige and a member count below the upgrade-based limit.
/// </summary>
public class CompanyInformation
{
	public CompanyDetails details;

	public string GetMembersInformation()
	{
		return details.members_count.ToString() + "/" + GetMembersLimit().ToString();
	}

	public bool IsFull()
	{
		return details.members_count >= GetMembersLimit();
	}

	public bool CanJoin()
	{
		return HasEnoughPrestige() && !IsFull();
	}

	private int GetMembersLimit()
	{
		int a = 10;
		int b = 2;
		// For example, upgrade level 3 gives 10 + 3 * 2 = 16 members.
		return a + details.upgrade_level * b;
	}

	public CompanyInformation(CompanyDetails details)
	{
		this.details = details;
	}

	public bool HasEnoughPrestige()
	{
		return Singleton<Player>.Instance.GetPrestige() >= details.prestige;
	}
}
