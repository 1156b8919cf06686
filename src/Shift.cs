/// <summary>
/// The three shifts of a game day; the order is the order of the shift buttons in the workers panel.
/// </summary>
public enum Shift {
	Dayshift,
	Eveningshift,
	Nightshift
}
