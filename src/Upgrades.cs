/*
 * A serializable holder of a CompanyUpgradeJSON list that starts empty rather than null.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Upgrades
{
	public List<CompanyUpgradeJSON> company_upgrades = new List<CompanyUpgradeJSON>();
}
