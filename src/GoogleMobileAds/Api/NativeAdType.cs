using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native Ad Types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so it is also the value 0 of an unset NativeAdType.
        /// </summary>
        CustomTemplate
    }
}
