namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the genders used for targeting. Used by Network Extras to mediated networks.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The user's gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user is male.
        /// </summary>
        Male,

        /// <summary>
        /// The user is female.
        /// </summary>
        Female,
    }
}
