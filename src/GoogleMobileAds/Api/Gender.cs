namespace GoogleMobileAds.Api
{
    // Text label describing gender targeting. This allows ads with a gender targeting option to be 
    // shown to users of the specified gender.
    public enum Gender
    {
        /// <summary>
        /// Default when the user's gender is not given.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
