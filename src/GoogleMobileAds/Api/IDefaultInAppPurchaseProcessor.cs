namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implemented in order to handle in-app purchases from Google Play
    /// Store.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Process the in-app purchase, granting the value to the player
        /// when processing is complete. If the purchase failed or is
        /// invalid, log it as such.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// This method is called before ProcessCompletedInAppPurchase, in case
        /// its blocking behavior is undesirable. If the purchase SKU is
        /// known to be invalid, return false. Otherwise, return true.
        /// </summary>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }
    }
}
