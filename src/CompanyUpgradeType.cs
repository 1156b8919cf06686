/// <summary>
/// The eight company upgrade kinds, from cheaper raw materials to faster manufacturing.
/// </summary>
public enum CompanyUpgradeType {
	CheaperRawMaterials,
	FasterCarSelling,
	SellingCarsAtHigherPrices,
	LargerCompanysHeadOffice,	
	MoreFans,	
	HigherStandAccuracy,	
	BetterCandidatesForJobs,	
	FasterManufacturing	
}	
