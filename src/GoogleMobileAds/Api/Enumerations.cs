/*
 * Public types for in-app purchases and ad layout: an outcome enum for a purchase, interfaces that
 * custom and default purchase processors implement, and enums for an ad's screen position and the
 * user's gender.
 */
using UnityEngine;

using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct,
    }

    /// <summary>
    /// A custom purchase exposes its product id and receives its outcome through RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        string ProductId { get; }

        void RecordResolution(PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        void FinishPurchase();
    }

    /// <summary>
    /// A default processor answers IsValidPurchase for a given sku and exposes an Android public
    /// key.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// Ad position.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    };

    /// <summary>
    /// Gender of the user.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    };
}
