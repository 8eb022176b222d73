/*
 * Lists the gender values a social network user can be mapped to.
 */
namespace SocialNetwork.Features
{
    /// <summary>
    /// Gender 
    /// </summary>
    public enum Gender
    {
        Male,
        Female,
        Other,
        Undefined,
        Unknown
    }
}
