/// <summary>
/// Two upgrade price types: FixedNumberOfPoints and EachSubsequentAmountOfCrystalsAddedOne.
/// </summary>
public enum UpgradePriceType {
	FixedNumberOfPoints,
	EachSubsequentAmountOfCrystalsAddedOne
}
