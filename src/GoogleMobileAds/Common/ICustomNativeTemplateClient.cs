using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Google mobile ads client interface for a custom native template ad. Responsibility of this
    /// class is to expose an interface for client networks to fill in and provide platform specific
    /// methods on the ad.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets id of the template used to construct this ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the image as byte array. Clients should cache these image byte array or create a
        /// texture out of it lazily.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the names of all the assets available in this ad.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets string asset for a given key.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Indicates that a click happened on an asset view. If the asset is an image, string
        /// should be null.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression to the external ad server.
        /// </summary>
        void RecordImpression();
    }
}
