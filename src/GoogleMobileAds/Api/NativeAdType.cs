namespace GoogleMobileAds.Api {
  /// <summary>
  /// Only custom template ads are defined.
  /// </summary>
  public enum NativeAdType {
    // Custom native template ads.
    CustomTemplate = 0,
  }
}
