// Stand-in for the ad, billing and analytics SDK.
using UnityEngine;

public class SDKComponent : MonoBehaviour
{
	public virtual void BuySucceeded() { }
	public virtual void OnRewardAdCompleted() { }
}

public class SDKManager
{
	public enum InterstitialAdsType { InterstitialAd }
	static SDKManager instance;
	public SDKComponent buyer, watcher;
	public int interstitialCount;

	public static SDKManager Instance() => instance ??= new();

	public void BillItem(SDKComponent c, string purchaseId)
	{
		Debug.Log("SDK BillItem " + purchaseId + ": unpaid");
		buyer = c;
	}

	public void WatchRewardAd(SDKComponent c)
	{
		Debug.Log("SDK WatchRewardAd: not watched");
		watcher = c;
	}

	public void ShowInterstitialAds(InterstitialAdsType type) => Debug.Log("SDK ShowInterstitialAds " + ++interstitialCount);
	public void CompletePurchase() { if (buyer) buyer.BuySucceeded(); buyer = null; }
	public void CompleteRewardAd() { if (watcher) watcher.OnRewardAdCompleted(); watcher = null; }
}

public static class AnalyticsEvent
{
	public static void LogUnlockItemClickEvent(string item, string way) => Debug.Log("UnlockItemClick " + item + " " + way);
	public static void LogUnlockItemSuccessEvent(string item, string way) => Debug.Log("UnlockItemSuccess " + item + " " + way);
	public static void LogItemSuccessEvent(string item, string way) => Debug.Log("ItemSuccess " + item + " " + way);
}
