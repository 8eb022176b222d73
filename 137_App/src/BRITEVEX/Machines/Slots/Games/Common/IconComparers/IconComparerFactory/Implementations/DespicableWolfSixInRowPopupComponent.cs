// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.DespicableWolfSixInRowPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class DespicableWolfSixInRowPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual bool ShowDuringFreeSpins { get; set; }
    }
}
