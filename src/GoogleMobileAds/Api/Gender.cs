namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Use this class to specify the gender of the user for doing ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Use this value if the gender is unknown or unspecified.
        /// </summary>
        Unknown,

        /// <summary>
        /// Use this value if the user is male.
        /// </summary>
        Male,

        /// <summary>
        /// Use this value if the user is female.
        /// </summary>
        Female,
    }
}
