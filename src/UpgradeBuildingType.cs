/// <summary>
/// Two upgradeable building types: Parking and Storehouse.
/// </summary>
public enum UpgradeBuildingType {
	Parking,
	Storehouse
}
