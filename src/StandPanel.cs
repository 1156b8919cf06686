/// <summary>
/// Two stand panel modes: Build and Upgrade.
/// </summary>
public enum StandPanel {
	Build,
	Upgrade
}
