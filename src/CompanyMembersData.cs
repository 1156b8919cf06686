/*
 * Holds member name strings in a list that starts empty, never null.
 */
using System.Collections.Generic;

public class CompanyMembersData
{
	public List<string> members = new List<string>();
}
