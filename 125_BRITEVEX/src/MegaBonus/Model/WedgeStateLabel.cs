/*
 * State label names for a wedge: default, black and white, plus five colours that map in order to
 * wedge_0 through wedge_4, so Red is wedge_0 and Purp is wedge_4.
 */
namespace BRITEVEX.MegaBonus.Model
{
    public static class WedgeStateLabel
    {
        public const string Default = "wedge_default";
        public const string Black = "wedge_black";
        public const string White = "wedge_white";
        public const string Red = "wedge_0";
        public const string Blue = "wedge_1";
        public const string Green = "wedge_2";
        public const string Gold = "wedge_3";
        public const string Purp = "wedge_4";
    }
}
