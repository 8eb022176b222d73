// Stand-in written from the program's callers (Game478's components): the machine's constants, which no file holds; one class in the
// machine's namespace.
namespace BRITEVEX.Machines.Games.Game478
{
    public static class MightySilverDeluxeConstants
    {
        public static dynamic CoinGrabGreenIcons { get; set; }
        public static dynamic IconReplaceSource { get; set; }
        public static dynamic JackpotIcons { get; set; }
        public static dynamic JackpotReelIndexes { get; set; }
        public static int MultiplierPrizePoolProgressiveId { get; set; }
        public static dynamic MysteryMinorMajorJackpotIcons { get; set; }
        public static int SilverStickyIconId { get; set; }
        public static dynamic SilverStickyIconIds { get; set; }
    }
}
