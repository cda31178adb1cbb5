// Stand-in for the AdColony SDK's own types that IAds and IPubServices name; nothing in the game reads one.
namespace AdColony {
	public class AppOptions {
	}

	public class AdOptions {
	}

	public class Zone {
	}

	public class InterstitialAd {
	}

	public class PubServicesVIPInformation {
	}

	public enum PubServicesNotificationType {
	}

	public enum PubServicesPushNotificationType {
	}
}
