/// <summary>
/// A shift number paired with an integer percent for the speed-at-one-shift perk.
/// </summary>
public struct PerkSpeedAtOneShift {
	public int shift;
	public int percent;
}
