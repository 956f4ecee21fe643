// Stand-in for the Google Mobile Ads plug-in's in-app purchase interfaces (not its code): the
// plug-in hands a result to the game's handler; nothing here makes a purchase.
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseHandler
	{
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}

	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
	}
}
