// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine.MightySilverDeluxeConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine
{
    public partial class MightySilverDeluxeConstants
    {
        public static dynamic CoinGrabGreenIcons { get; set; }
        public static int SilverStickyIconId { get; set; }
    }
}
