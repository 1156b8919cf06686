/// <summary>
/// One upgrade entry: its name as a string and its integer level.
/// </summary>
public struct CompanyUpgradeJSON {
	public string name;
	public int level;
}
