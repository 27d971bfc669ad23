namespace GoogleMobileAds.Api
{
  /// <summary>
  /// This interface provides a handler to process the transaction status of
  /// the In-App Purchase.
  /// </summary>
  public interface IInAppPurchaseHandler
  {
    /// <summary>
    /// This method will be called when the In-App Purchase is completed by the user.
    /// </summary>
    void OnInAppPurchaseFinished(
      IInAppPurchaseResult result);

    /// <summary>
    /// The Android public key used to verify the purchase signature.
    /// </summary>
    string AndroidPublicKey { get; }

    /// <summary>
    /// Returns whether the purchase of the given sku is valid.
    /// </summary>
    bool IsValidPurchase(string sku);
  }
}
