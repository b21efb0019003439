namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Members take the values 0 to 3 in declared order, so Failure is what an unset field
        /// holds. Reordering the members changes which result any stored or passed number maps to.
        /// Each purchase should receive one of these through RecordResolution.
        /// </summary>
        Failure,     // Processing the purchase failed.
        Success,     // Successfully completed processing the purchase.
        Cancelled,   // The user cancelled processing the purchase.
        InvalidProduct,  // The purchase request is for an invalid product.
    }

    /// <summary>
    /// Interface representing a custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product id.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Provide a result for the in-app purchase.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Interface definition for a callback to be invoked when an in-app
    /// purchase occurs.  This will be invoked for user-entitlement in-app
    /// purchases (i.e., durable virtual goods).
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an InAppPurchase occurs.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Interface defining basic in-app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Names the product the purchase was made for. FinishPurchase then consumes that completed
        /// purchase, so it should only be called once the purchase has been processed.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Calling this will consume a completed purchase.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// Interface defining the Default in-app purchase processor callback.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when a valid in-app purchase has completed.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Gets a value indicating whether this instance is valid purchase.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
