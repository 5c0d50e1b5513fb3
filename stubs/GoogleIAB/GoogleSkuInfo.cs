// Stand-in for the Google Play billing plug-in: a product for sale.
public class GoogleSkuInfo
{
	public string productId;
}
