/// <summary>
/// The four kinds of kite power-up.
/// </summary>
public enum KitePowerupType {
	MoreFans,
	CheaperRawMaterials,
	CheaperBuildingsUpgrade,
	HigherTapPower
}
