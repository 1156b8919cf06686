/*
 * Shapes for player JSON: the full player record, one ranking row, the requesting player's row
 * with its rank, and a ladder that wraps a list of rows together with the current player's row.
 */
using System.Collections.Generic;

public class PlayerJSON
{
    public string nick;
    public string country_code;
    public string company_name;
    /// <summary>
    /// Rank is a string here, while CurrentPlayerResultJSON holds it as an int.
    /// </summary>
    public string rank;
    public System.Int32 money;
    public System.Int32 money_earned;
    public System.Int32 fans;
    public System.Int32 prestige;
    public System.Int32 crystals;
    public System.Boolean is_cheater;
}

public class PlayerResultJSON
{
    public string nick;
    public string country_code;
    public System.UInt64 money_earned;
    public System.UInt64 fans;
}

public class CurrentPlayerResultJSON
{
    public string nick;
    public string country_code;
    public System.UInt64 money_earned;
    public System.UInt64 fans;
    public int rank;
}

public class PlayerRankingJSON
{
    public List<PlayerResultJSON> ladder;
    public CurrentPlayerResultJSON current_player;
}
