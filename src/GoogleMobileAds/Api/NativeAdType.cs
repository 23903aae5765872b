using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template native ad request.
        /// </summary>
        CustomTemplate,
    }
}
