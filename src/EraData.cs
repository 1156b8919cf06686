/// <summary>
/// Wraps a single integer era value in its own struct type.
/// </summary>
public struct EraData {
	public int era;
}
