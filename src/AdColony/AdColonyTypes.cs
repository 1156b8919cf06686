/*
 * Declares the enumerations the AdColony namespace uses for screen orientation, ad zone kind,
 * in-app-purchase engagement style and user metadata (gender, education level, marital status);
 * none sets explicit values, so each member's number follows its declaration order from zero.
 */
using System;

namespace AdColony {
	public enum AdOrientationType
	{
		AdColonyOrientationPortrait,
		AdColonyOrientationLandscape,
		AdColonyOrientationAll
	}
	public enum AdZoneType
	{
		AdColonyZoneTypeInterstitial,
		AdColonyZoneTypeBanner, 
		AdColonyZoneTypeNative
	}
    public enum AdsIAPEngagementType
    {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay
    }
    public enum AdMetadataGenderType
	{
		Unknown,
		Male,
		Female
	}
	public enum AdMetadataEducationLevelType
	{
		Unknown,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree
	}
    public enum AdMetadataMaritalStatusType
    {
        Unknown,
        Single,
        Married
    }
}
