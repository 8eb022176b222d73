// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.PearlIslandProgressiveStatesActionManagerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents
{
    public partial class PearlIslandProgressiveStatesActionManagerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
