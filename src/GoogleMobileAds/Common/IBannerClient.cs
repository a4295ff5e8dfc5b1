/*
 * Internal contract for a banner ad client: creating a view for an ad unit with a size and
 * position, loading a request, and showing, hiding and destroying the view, plus events raised
 * across the ad's lifecycle.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
