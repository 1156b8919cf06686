/// <summary>
/// Three states a dropdown can be in.
/// </summary>
public enum DropdownRozwinicie
{
	Brak,
	Rozwiniety,
	Zwiniety
}
