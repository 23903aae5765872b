using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Google mobile ads client interface for the AdLoader API. Responsibility of this class is
    /// to expose an interface for client networks to fill in and provide the logic for platform
    /// specific ad requests.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Called when an ad request has failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when a native custom template ad has loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Load a new ad for the given ad requests asynchronously.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
