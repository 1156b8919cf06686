/// <summary>
/// Two ways of leaving a company: kicked out, or the company dissolved.
/// </summary>
public enum LeavingCompanyInformation {
	KickedOutFromCompany,
	CompanyWasDissolved
}
