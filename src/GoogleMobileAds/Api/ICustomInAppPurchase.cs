namespace GoogleMobileAds.Api {
  /// <summary>
  /// A purchase handed to a custom processor, which must record how it was resolved.
  /// </summary>
  public interface ICustomInAppPurchase {
    // The product identifier for the in-app purchase.
    string ProductId { get; }

    // The policy for expressing ignore, consume and complete resolutions.
    void RecordResolution(PurchaseResolutionType resolution);
  }
}
