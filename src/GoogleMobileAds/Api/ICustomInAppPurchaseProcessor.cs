namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a custom handler for in-app purchases initiated from an
    /// ad.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Process the in-app purchase. If purchase was successfully processed,
        /// mark it as such using RecordResolution to communicate back to Google.
        /// </summary>
        /// <param name="purchase">The purchase to process.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
