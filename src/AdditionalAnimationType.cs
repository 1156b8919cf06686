/// <summary>
/// Three additional animation types: Image, SpriteRenderer and Null.
/// </summary>
public enum AdditionalAnimationType {
	Image,
	SpriteRenderer,
	Null
}
