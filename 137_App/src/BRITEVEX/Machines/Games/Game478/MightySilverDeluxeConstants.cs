// Stand-in written from the program's callers (Game478's components): the machine's constants, which no file holds; one class in the
// machine's namespace, typed by their use (values only where the callers show them: none do).
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game478
{
    public static class MightySilverDeluxeConstants
    {
        /// <summary>The green coin-grab icons' draw-id range, by "StartIndexIcon" and "LastIndexIcon".</summary>
        public static Dictionary<string, int> CoinGrabGreenIcons { get; set; }
        public static int[] IconReplaceSource { get; set; }
        public static int[] JackpotIcons { get; set; }
        public static int[] JackpotReelIndexes { get; set; }
        public static int MultiplierPrizePoolProgressiveId { get; set; }
        public static int[] MysteryMinorMajorJackpotIcons { get; set; }
        public static int SilverStickyIconId { get; set; }
        public static int[] SilverStickyIconIds { get; set; }
    }
}
