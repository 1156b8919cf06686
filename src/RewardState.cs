/// <summary>
/// Reward progression in three states: can't collect yet, can collect, collected.
/// </summary>
public enum RewardState {
	CantCollectYet,
	CanCollect,
	Collected
}
