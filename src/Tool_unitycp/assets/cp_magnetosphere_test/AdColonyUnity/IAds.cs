/*
 * Declares the ad SDK calls the game can make: one-time configuration with an app ID, options and
 * zone IDs, then requesting, showing, cancelling and destroying interstitial ads, plus user,
 * option, messaging and purchase-logging calls.
 */
namespace AdColony{
	public interface IAds{
		void Configure (string appId, AppOptions options, params string[] zoneIds);
		string GetSDKVersion ();

		// Interstitial
		void RequestInterstitialAd (string zoneId, AdOptions adOptions);
		Zone GetZone (string zoneId);
		string GetUserID ();
		void SetAppOptions (AppOptions options);
		AppOptions GetAppOptions ();
		void SendCustomMessage (string type, string content);

		// IAP
		void LogInAppPurchase (string transactionId, string productId, int purchasePriceMicro, string currencyCode);
		void ShowAd (InterstitialAd ad);
		void CancelAd (InterstitialAd ad);	
		void DestroyAd (string id);
	}
}
