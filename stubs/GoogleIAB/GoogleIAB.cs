// Stand-in for the Google Play billing plug-in: it answers unpaid; only a test's own call records a purchase.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	public static bool billingSupported = true;
	public static readonly List<GooglePurchase> purchases = new List<GooglePurchase>();

	public static void init(string publicKey) { Engine.later.Add(GoogleIABManager.AnswerInit); }

	public static void queryInventory(string[] skus) { Engine.later.Add(() => GoogleIABManager.AnswerQuery(skus)); }

	public static void purchaseProduct(string sku) { Engine.later.Add(() => GoogleIABManager.AnswerPurchase(sku)); }
}
