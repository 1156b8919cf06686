public enum Background {
	Hidden,
	Large,
	LargeRectangular,
	LargeWithTabs,
	LargeWithLines,
	LargeMovedToLeft,
	MediumOrange,
	MediumNavyBlue,
	MediumWithDollars,
	MediumToLarge,	
	MediumRectangular,
	SmallToMedium,
	SmallToMediumWithLines,
	Small,
	SmallRectangular,
	VerySmall	
}
