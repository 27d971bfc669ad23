using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  /// <summary>
  /// Listener interface for a GoogleMobileAdsInAppPurchaseClient.
  /// </summary>
  internal interface IInAppPurchaseListener
  {
    /// <summary>
    /// Called when the user has complete the purchase flow.
    /// </summary>
    /// <param name="result">Result.</param>
    void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

    /// <summary>
    /// Called to check whether the purchase of the given sku is valid.
    /// </summary>
    bool FireIsValidPurchase(string sku);
  }
}
