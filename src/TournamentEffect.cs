/// <summary>
/// Three tournament outcomes with implicit values: Promotion 0, None 1, Fall 2.
/// </summary>
public enum TournamentEffect{
    Promotion,
    None,
    Fall
}
