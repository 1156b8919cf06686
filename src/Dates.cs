/*
 * Three DateTime stamps: employment, salary receipt and receipt of available training.
 */
using System;

public struct Dates {
	public DateTime dateOfEmployment;
	public DateTime dateOfReceiptOfSalary;
	public DateTime dateOfReceiptOfAvailableTraining;
}
