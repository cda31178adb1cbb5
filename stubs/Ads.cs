// Stand-ins for the cross-promotion and the ads and store services, which are not rebuilt here:
// each member that the game calls prints what was asked of the service.
using UnityEngine;

public class CrossPromotion : MonoBehaviour {
	public void showCPIcon () {
		Debug.Log ("CrossPromotion: showCPIcon");
	}

	public void hideCPIcon () {
		Debug.Log ("CrossPromotion: hideCPIcon");
	}

	public void showCPInterstatial () {
		Debug.Log ("CrossPromotion: showCPInterstatial");
	}
}

public class AdsInappManager : MonoBehaviour {
	public void showInterstitialAd () {
		Debug.Log ("AdsInappManager: showInterstitialAd");
	}

	public void showMoreApps () {
		Debug.Log ("AdsInappManager: showMoreApps");
	}

	public void showRateUs () {
		Debug.Log ("AdsInappManager: showRateUs");
	}

	public void ShowPrivacyPolicy () {
		Debug.Log ("AdsInappManager: ShowPrivacyPolicy");
	}
}
