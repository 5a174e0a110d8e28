namespace GoogleMobileAds.Api {
  /// <summary>
  /// Completed purchase passed to the default processor.
  /// </summary>
  public interface IInAppPurchaseResult {
    // Get the product identifier for the in-app purchase.
    string ProductId { get; }

    // Call when the processor is done processing the purchase.
    void FinishPurchase();
  }
}
