/// <summary>
/// Three values, 0 to 2: Zwykla, ZastepcaPrezesa and Prezes.
/// </summary>
public enum Ranga
{
	Zwykla,
	ZastepcaPrezesa,
	Prezes
}
