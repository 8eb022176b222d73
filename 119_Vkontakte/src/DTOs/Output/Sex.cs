/*
 * NotSpecified is an alias of Unknown, so both name 0, and ToString of 0 may print either name.
 */
namespace Vkontakte.DTOs.Output
{
    public enum Sex
    {
        Unknown = 0,
        Female = 1,
        Male = 2,
        NotSpecified = Unknown
    }
}
