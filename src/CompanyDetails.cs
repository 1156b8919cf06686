/*
 * A company's details as one serializable record, including whether joining it needs a password.
 */
using System;

[Serializable]
public class CompanyDetails
{
	public string company_name;
	public string description;
	public int members_count;
	public int upgrade_level;
	public int prestige;
	public long fans_count;
	public int points;
	public bool password_protected;
}
