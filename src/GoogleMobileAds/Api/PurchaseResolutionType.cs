namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a resolution type for an in-app purchase result.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Represents that the purchase wasn't completed successfully.
        /// </summary>
        Failure,

        /// <summary>
        /// Represents that the purchase was completed successfully.
        /// </summary>
        Success,

        /// <summary>
        /// Represents that the purchase was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Represents that the product was not valid.
        /// </summary>
        InvalidProduct
    }
}
