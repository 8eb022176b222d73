// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.VeniceJackpotTooltipComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class VeniceJackpotTooltipComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
