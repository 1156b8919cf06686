/// <summary>
/// Four car states, valued 0 to 3: Odkryty, Badany, NieOdkryty, WymaganiaNieSpelnione.
/// </summary>
public enum StanSamochodu
{
	Odkryty,
	Badany,
	NieOdkryty,
	WymaganiaNieSpelnione
}
