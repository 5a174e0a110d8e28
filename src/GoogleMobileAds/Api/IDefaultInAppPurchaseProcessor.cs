namespace GoogleMobileAds.Api {
  // A handler for ProcessCompletedInAppPurchase.
  public interface IDefaultInAppPurchaseProcessor {
    /// <summary>
    /// Called after a purchase completes. Call FinishPurchase on the result when processing is
    /// done.
    /// </summary>
    void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

    /// <summary>
    /// Returns whether the given product id should be accepted as a purchase.
    /// </summary>
    bool IsValidPurchase(string sku);

    // The Google Public Key is used for verifying the In-App-Purchase. Do not
    // hardcode the Google Public key in the consuming application, as this
    // leads to security vulnerabilities. You should consider loading the
    // Google Public Key from a separate file not included in the binary,
    // throwing an exception or disabling In-App Purchase from the NativeExpressAd
    // if the Google Public Key has not been set.
    //
    // To obtain the Google Public Key lookup "service key". See
    // http://developer.android.com/google/play/billing/billing_admin.html
    string AndroidPublicKey { get; }
  }
}
