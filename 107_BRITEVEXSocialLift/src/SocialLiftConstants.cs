/*
 * Holds shared lift constants: the zero-padding format for floor numbers, a map from integer game
 * type ids to string names, and the list of team type names.
 */
using System.Collections.Generic;

namespace BRITEVEX.SocialLift
{
    public static class SocialLiftConstants
    {
        public const string FloorNumberFormat = "000000";

        public static Dictionary<int, string> SocialLiftGameTypeMapping = new Dictionary<int, string>
        {
            { 477,"social-lift"},
            { 492,"molezilla"},
            { 515,"sloto-boss"},
            { 11515,"sloto-boss-sloto-saga"},
            { 522,"snakes-ladders"}
        };

        public static IReadOnlyList<string> TeamTypes = new List<string>
        {
            "blue",
            "redAndBlue",
            "red"
        };
    }
}
