// Stand-in for the MoPub ad service plug-in: the constants the scripts read and the calls they make, each of which
// only logs what it was asked. No ad is shown.
using UnityEngine;

public enum MoPubAdPosition { bottom }

public static class MoPubAds
{
	/// <summary>The PlayerPrefs key of the remove-ads flag.</summary>
	public const string _RemoveAdString = "removeads";
	public const string _bannerAdUnitId = "banner-ad-unit";
	public const string _interstitialOnStartId = "interstitial-on-start";
	public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	public static void initBanner(string adUnitId, MoPubAdPosition position) => Log("initBanner " + adUnitId + " " + position);

	public static void showBanner() => Log("showBanner");

	public static void hideBanner() => Log("hideBanner");

	public static void destroyBanner() => Log("destroyBanner");

	public static void loadAd(string adUnitId) => Log("loadAd " + adUnitId);

	public static void showAd(string adUnitId) => Log("showAd " + adUnitId);

	static void Log(string call) => Debug.Log("MoPubAds." + call);
}
