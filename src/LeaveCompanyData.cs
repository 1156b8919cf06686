/*
 * Holds when a player who left a company may join one again.
 */
using System;

public class LeaveCompanyData
{
	public DateTime timeWhenPlayerCanJoinCompany;
}
