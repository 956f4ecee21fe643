using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
	readonly string[] validSkus = { "android.test.purchased" };
	
	/// <summary>
	/// Every finished purchase is completed here without being recorded.
	/// </summary>
	public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
	{
		// Finish the transaction. If you have your own backend for storing IAPs,
		// you would record the product in the backend here before indicating that
		// the product has been delivered.
		result.FinishPurchase();
	}

	// Returns true if the product ID matches a valid product.
	public bool IsValidPurchase(string sku)
	{
		// Exact, case-sensitive match against the fixed list; null or unknown SKUs return false.
		foreach (string validSku in validSkus)
		{
			if (sku == validSku)
			{
				return true;
			}
		}
		return false;
	}
	
	public string AndroidPublicKey
	{
		get { return null; }
	}
}
