// Stand-in for the Google Analytics plug-in: logs the screens it is told of.
using UnityEngine;

public class GoogleAnalyticsV4
{
	static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

	public static GoogleAnalyticsV4 getInstance() => instance;

	public void LogScreen(string title) => Debug.Log("GoogleAnalyticsV4.LogScreen " + title);
}
