namespace GoogleMobileAds.Api {
  // A handler for ProcessInAppPurchase.
  public interface ICustomInAppPurchaseProcessor {
    /// <summary>
    /// Receives each purchase, which then has to be resolved through RecordResolution.
    /// </summary>
    void ProcessInAppPurchase(ICustomInAppPurchase purchase);
  }
}
