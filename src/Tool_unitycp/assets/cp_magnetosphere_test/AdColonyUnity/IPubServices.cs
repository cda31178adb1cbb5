/*
 * Declares a publisher-services contract: configuration from a Hashtable of init parameters, an
 * overlay that can be shown, closed and queried, experiment and VIP data, named long-valued stats
 * that can be read, set, incremented and refreshed, round start and end markers, push-notification
 * registration and purchase reporting.
 */
using System.Collections;
using System.Collections.Generic;

namespace AdColony{
	public interface IPubServices{
		void Configure (Hashtable initParams);
		void SetNotificationsAllowed(PubServicesNotificationType value);
		bool IsServiceAvailable();
		void ShowOverlay();
		void CloseOverlay();
		bool IsOverlayVisible();
		Hashtable GetExperiments();
		PubServicesVIPInformation GetVIPInformation();
		void PurchaseProductGoogle(string googleReceiptJson, string googleSignature, string purchaseLocale, long purchasePriceMicro, int inGameCurrencyQuantityForProduct);
		Dictionary<string, long> GetStats();
		long GetStat(string name);
		bool SetStat(string name, long value);
		bool IncrementStat(string name, long value);
		void RefreshStats();
		void MarkStartRound();
		void MarkEndRound();
		void RegisterForPushNotifications(PubServicesPushNotificationType type);
		void UnregisterForPushNotifications();
		void SetUnityInitialized();
	}
}
