/*
 * Enums for a user's gender and for placing a banner at the top or bottom of the screen.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }

    public enum AdPosition
    {
        Top,
        Bottom,
    }
}
