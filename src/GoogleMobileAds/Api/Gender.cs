namespace GoogleMobileAds.Api
{
  /// <summary>
  /// The gender used for ad targeting.
  /// </summary>
  public enum Gender
  {
    Unknown,
    Male,
    Female,
  }
}
