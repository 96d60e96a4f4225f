namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase initiated from an ad, where the purchase
    /// is handled by a custom processor.
    /// </summary>
    /// <seealso cref="GoogleMobileAds.Api.ICustomInAppPurchaseProcessor">
    /// </seealso>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID of the purchased item.
        /// </summary>
        /// <value>The product ID of the purchased item.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the IAP to Google. If the purchase was
        /// completed successfully to the custom processor, the resolution type
        /// should be Success. If the purchase failed or the item was not
        /// available, use Failure. If the user cancelled the purchase flow,
        /// use Cancelled.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
