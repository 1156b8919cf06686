/// <summary>
/// Three animation sprite kinds: Money, Crystals and Fans.
/// </summary>
public enum AnimationSprite {
	Money,
	Crystals,
	Fans
}
