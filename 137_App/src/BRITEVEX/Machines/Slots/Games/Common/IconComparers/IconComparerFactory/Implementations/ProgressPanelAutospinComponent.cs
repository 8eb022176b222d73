// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.ProgressPanelAutospinComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class ProgressPanelAutospinComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
