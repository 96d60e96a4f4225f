namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase made using the default inventory system.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID of the purchased item.
        /// </summary>
        /// <value>The product id of the purchased item.</value>
        string ProductId { get; }

        /// <summary>
        /// Marks the purchase as complete, allowing the user to initiate
        /// purchase again.
        /// </summary>
        void FinishPurchase();
    }
}
