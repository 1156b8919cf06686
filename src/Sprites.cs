/// <summary>
/// TextMesh Pro sprite tags of the icons written into texts next to amounts.
/// </summary>
public static class Sprites {
	public const string moneySprite = "<sprite name=\"Money\">";
	public const string crystalsSprite = "<sprite name=\"Crystal\">";
	public const string fansSprite = "<sprite name=\"Fans\">";
	public const string whiteBottleSprite = "<sprite name=\"White bottle\">";
	public const string navyBlueBottleSprite = "<sprite name=\"Navy blue bottle\">";
	public const string advertisementSprite = "<sprite name=\"Advertisement\">";
}
