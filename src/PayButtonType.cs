/// <summary>
/// Two pay button kinds, one per currency: Money and Crystals.
/// </summary>
public enum PayButtonType {	
	Money,
	Crystals
}
