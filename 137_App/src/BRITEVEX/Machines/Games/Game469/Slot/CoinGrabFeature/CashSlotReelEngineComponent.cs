// Stand-in: the cash slots' own reel engine component (named here from machine 469's callers,
// BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.CashSlotReelEngineComponent) is not in the tree; the default
// multi-engine reel engine component, whose activity detector the machine sets.
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class CashSlotReelEngineComponent : DefaultMultiEngineReelEngineComponent
    {
    }
}
