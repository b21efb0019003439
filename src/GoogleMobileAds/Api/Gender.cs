namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An ad gender type.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown comes first, so it is the value 0 an unset Gender holds.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
