// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MightySilverDeluxeConstants is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MightySilverDeluxeConstants
    {
        public static dynamic IconReplaceSource { get; set; }
        public static int MultiplierPrizePoolProgressiveId { get; set; }
        public static dynamic SilverStickyIconIds { get; set; }
    }
}
