// Stand-in for the Google Play billing plug-in: the events that answer its calls on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent, queryInventoryFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;

	internal static void AnswerInit()
	{
		if(!GoogleIAB.billingSupported)
		{
			if(billingNotSupportedEvent != null) billingNotSupportedEvent("billing not supported");
		}
		else if(billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void AnswerQuery(string[] skus)
	{
		if(queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(GoogleIAB.purchases.Where(p => skus.Contains(p.productId)).ToList(), skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
	}

	internal static void AnswerPurchase(string sku)
	{
		GooglePurchase bought = GoogleIAB.purchases.FirstOrDefault(p => p.productId == sku && p.purchaseState == GooglePurchase.GooglePurchaseState.Purchased);
		Console.WriteLine("purchaseProduct " + sku + (bought == null ? " refused" : " bought"));
		if(bought == null)
		{
			if(purchaseFailedEvent != null) purchaseFailedEvent("purchase refused", 1);
		}
		else if(purchaseSucceededEvent != null) purchaseSucceededEvent(bought);
	}
}
