/*
 * A list of upgrade entries plus a count of company points to subtract.
 */
using System.Collections.Generic;

public struct CompanyUpgradeContainerJSON {
	public List<CompanyUpgradeJSON> upgrades;
	public int company_points_to_subtract;
}
