// Stand-in for the in-app billing plug-in. It answers unpaid: nothing in it raises the purchase event.
using System;

public static class IAPPlugin
{
#pragma warning disable CS0067
	public static event Action<string> onPurchaseSuccessfullEvent;
#pragma warning restore CS0067
}
