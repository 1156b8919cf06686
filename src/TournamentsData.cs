/*
 * Tournament state as public fields with no methods: a league value, four point totals, the player
 * and other players, sent event ids, and start and reward values.
 */
using System;
using System.Collections.Generic;

public class TournamentsData
{
    /// <summary>
    /// Starts at 10 unless changed.
    /// </summary>
    public int league = 10;
    public double moneyPoints;
    public long tapPoints;
    public long carPoints;
    public long taskPoints;

    public List<TournamentPlayerData> otherPlayers = new List<TournamentPlayerData>();
    public TournamentPlayerData player = new TournamentPlayerData();
     
    public List<int> sentEvents = new List<int>();

    public DateTime firstStart;

    public int tournamentsPlayed;

    public bool firstStartDateWasSet;

    
    public float timeWhenPanelWasShown;
    public bool rewardWasCollected;
}
