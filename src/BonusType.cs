/// <summary>
/// Five bonus kinds: earnings bonus, integer, percent, money and added fans.
/// </summary>
public enum BonusType {
	BonusToEarnings,
	Integer,
	Percent,
	Money,
	AddedFans
}
