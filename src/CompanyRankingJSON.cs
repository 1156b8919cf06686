/*
 * Serializable holder pairing a ladder of company results with the current company's own result.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CompanyRankingJSON
{
	public List<CompanyResultJSON> ladder { get; set; }

	public CurrentCompanyResultJSON current_company { get; set; }
}
