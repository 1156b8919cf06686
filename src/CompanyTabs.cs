/// <summary>
/// The five company tabs: Members, Chat, Tasks, Upgrades and Options.
/// </summary>
public enum CompanyTabs {
	Members,
	Chat,
	Tasks,
	Upgrades,
	Options
}
