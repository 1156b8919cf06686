/*
 * Holds the time from which the player may take part in company tasks.
 */
using System;

public class CompanyTasksData
{
	public DateTime timeWhenPlayerCanTakePart;
}
