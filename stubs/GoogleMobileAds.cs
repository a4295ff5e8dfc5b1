// Stands in for the Google Mobile Ads plug-in (an ad service): IBannerClient names these as types only.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }
}
