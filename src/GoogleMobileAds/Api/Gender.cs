namespace GoogleMobileAds.Api
{
    // Represents a user's gender.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is also the default of any Gender field.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    };
}
