// Stand-in for the store-page helper plug-in: opens the app's store page and the publisher's page.
using UnityEngine;

public static class AGameUtils
{
	const string appId = "com.example.game";
	const string publisher = "Example Publisher";

	public static void rateUsLink() => Application.OpenURL("market://details?id=" + appId);

	public static void moreAppsLink() => Application.OpenURL("market://search?q=pub:" + publisher);
}
