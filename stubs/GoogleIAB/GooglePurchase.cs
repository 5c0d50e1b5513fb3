// Stand-in for the Google Play billing plug-in: a purchase.
public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased, Canceled, Refunded }

	public string packageName, productId;
	public GooglePurchaseState purchaseState;
}
