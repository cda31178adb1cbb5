/*
 * Declares enum choices for ad metadata, orientation, zone and in-app purchase engagement. Each of
 * the three metadata enums sets Unknown to 0, so an unset field of those types reads as Unknown.
 */
namespace AdColony{
	public enum AdMetadataEducationLevelType {
		Unknown = 0,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree
	}

	public enum AdMetadataGenderType {
		Unknown = 0,
		Male,
		Female
	}

	public enum AdMetadataMaritalStatusType {
		Unknown = 0,
		Single,
		Married
	}

	/// <summary>
	/// The orientation, zone and engagement enums have no explicit values, so their members are
	/// numbered from 0 in the order declared.
	/// </summary>
	public enum AdOrientationType {		
		AdColonyOrientationPortrait,
		AdColonyOrientationLandscape,
		AdColonyOrientationAll
	}

	public enum AdZoneType {
		AdColonyZoneTypeInterstitial,
		AdColonyZoneTypeBanner,
		AdColonyZoneTypeNative
	}

	// IAP
	public enum AdsIAPEngagementType {
		AdColonyIAPEngagementEndCard,
		AdColonyIAPEngagementOverlay
	}
}
