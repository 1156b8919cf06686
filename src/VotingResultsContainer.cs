/*
 * Holds one page of voting results plus the offset, limit and overall total used for paging.
 */
using System.Collections.Generic;

public class VotingResultsContainer
{
    public List<VotingResult> voting_results;
    public int offset;
    public int limit;
    public int total_voting_results;
}
