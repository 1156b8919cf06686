/*
 * holds reported problems in a public list that starts empty, not null
 */
using System.Collections.Generic;

public class ReportProblemData
{
    public List<Problem> reportedProblems = new List<Problem>();
}
