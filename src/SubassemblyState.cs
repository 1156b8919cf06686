/// <summary>
/// Two subassembly states: Moving and Upgrading.
/// </summary>
public enum SubassemblyState {
	Moving,	
	Upgrading
}
