/// <summary>
/// Nine stand states, from None and Hidden through building and production to Broken.
/// </summary>
public enum StandState {
	None,
	Hidden,	
	Available,
	Building,
	Upgrading,
	NoMaterials,
	Ready,
	Production,
	Broken
}
