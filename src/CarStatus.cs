/// <summary>
/// Car development states in declared order, from too-low prestige through development to
/// developed.
/// </summary>
public enum CarStatus {
	TooLowPrestige,
	CanBeDeveloped,
	DevelopmentInProgress,
	Developed
}
