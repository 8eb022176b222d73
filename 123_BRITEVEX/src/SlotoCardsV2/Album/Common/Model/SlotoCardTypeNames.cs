/*
 * Holds upper-case string constants for five card type names; as const values they are copied into
 * callers at compile time, so changing one needs those callers rebuilt.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public static class SlotoCardTypeNames
    {
        public const string Ace = "ACE";
        public const string Gold = "GOLD";
        public const string Puzzle = "PUZZLE";
        public const string Simple = "SIMPLE";
        public const string Shiny = "SHINY";
    }
}
