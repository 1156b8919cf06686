/// <summary>
/// Three ranking types: Money, Fans and Company.
/// </summary>
public enum RankingType {
	Money,
	Fans,
	Company	
}
