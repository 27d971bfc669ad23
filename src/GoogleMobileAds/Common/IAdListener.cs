namespace GoogleMobileAds.Common
{
  /// <summary>
  /// Listener interface for ad events.
  /// </summary>
  internal interface IAdListener
  {
    void FireAdLoaded();

    void FireAdFailedToLoad(string message);

    void FireAdOpened();

    void FireAdClosing();

    void FireAdClosed();

    void FireAdLeftApplication();
  }
}
