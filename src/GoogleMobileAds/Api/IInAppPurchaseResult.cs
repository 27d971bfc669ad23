namespace GoogleMobileAds.Api
{
  /// <summary>
  /// This interface provides the result of an In-App Purchase.
  /// </summary>
  public interface IInAppPurchaseResult
  {

    /// <summary>
    /// Finishes the purchase.
    /// </summary>
    void FinishPurchase();
    /// <summary>
    /// Gets the product Id of the purchase.
    /// </summary>
    /// <value>The product identifier.</value>
    string ProductId { get; }
  }
}
