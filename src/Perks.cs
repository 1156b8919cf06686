/// <summary>
/// Seven perks: speed, speed at one shift, strength, accuracy, loyalty, outstanding, retiree.
/// </summary>
public enum Perks {
	Speed,
	SpeedAtOneShift,
	Strength,	
	Accuracy,
	Loyalty,	
	Outstanding,	
	Retiree
}
