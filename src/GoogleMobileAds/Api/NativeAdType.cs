namespace GoogleMobileAds.Api
{
    // NativeAdType specifies the type of native ad format that was received.
    public enum NativeAdType
    {
        /// <summary>
        /// Sole member, so every received native ad reports this type.
        /// </summary>
        CustomTemplate
    }
}
