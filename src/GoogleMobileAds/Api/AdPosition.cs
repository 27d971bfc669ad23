namespace GoogleMobileAds.Api
{
  /// <summary>
  /// The position of a banner ad on the screen.
  /// </summary>
  public enum AdPosition
  {
    Top,
    Bottom,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
  }
}
