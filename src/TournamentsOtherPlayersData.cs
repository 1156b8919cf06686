/*
 * Holds only a list of other players, which starts empty rather than null.
 */
using System.Collections.Generic;

public class TournamentsOtherPlayersData
{
    public List<TournamentPlayerData> otherPlayers = new List<TournamentPlayerData>();
}
