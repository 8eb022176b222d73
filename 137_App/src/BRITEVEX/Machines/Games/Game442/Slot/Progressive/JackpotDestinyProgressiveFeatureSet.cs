// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game442.Slot.Progressive.JackpotDestinyProgressiveFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game442.Slot.Progressive
{
    public partial class JackpotDestinyProgressiveFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
