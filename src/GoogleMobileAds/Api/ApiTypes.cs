/*
 * Public ad placement and targeting enums, plus the contracts for an in-app purchase: validating a
 * SKU, receiving the result and finishing it.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// GameSettings places its banner with Bottom.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public interface IInAppPurchaseHandler
    {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        void FinishPurchase();

        string ProductId { get; }
    }
}
