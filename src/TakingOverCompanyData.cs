/*
 * Records when the voting panel was shown and each time voting results were displayed.
 */
using System;
using System.Collections.Generic;

public class TakingOverCompanyData
{
    public DateTime dateWhenVotingPanelWasShown;
    public List<DateTime> datesOfShownVotingResults = new List<DateTime>();
}
