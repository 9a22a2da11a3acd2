namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represent native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The type of native ad with custom template assets. See https://goo.gl/mRnsOd for more details.
        /// </summary>
        CustomTemplate
    }

}
