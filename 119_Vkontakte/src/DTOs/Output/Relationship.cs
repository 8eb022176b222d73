/*
 * Relationship states numbered 0 to 8, with 0 as Unknown, so a default value reads as Unknown.
 */
namespace Vkontakte.DTOs.Output
{
    public enum Relationship
    {
        Unknown = 0,
        Single = 1,
        InRelationship = 2,
        Engaged = 3,
        Married = 4,
        ItComplicated = 5,
        ActivelySearching = 6,
        InLove = 7,
        InCivilUnion = 8,
    }
}
