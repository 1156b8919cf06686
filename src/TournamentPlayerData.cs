/*
 * Keeps a player's nick and point additions keyed by time, and totals the additions made at or
 * before a given time.
 */
using System.Collections.Generic;
using System.Linq;

public class TournamentPlayerData
{
    public string nick;
    public SortedDictionary<float, long> pointsAdded = new SortedDictionary<float, long>();

    public long GetSumOfPoints(float timeLimit)
    {
        IEnumerable<KeyValuePair<float, long>> pointsActual = pointsAdded.Where(pair => pair.Key <= timeLimit);
        // Sums to 0 when no key is at or below timeLimit.
        long sumOfAdditions = pointsActual.Sum(pair => pair.Value);
        return sumOfAdditions;
    }
}
