// Stand-in written from the program's callers: BRITEVEX.Machines.Libraries.Anticipators.Components.ComponentsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Libraries.Anticipators.Components
{
    public static partial class ComponentsExtensions
    {
        public static global::BRITEVEX.Machines.UI.Popups.PartitionedStartFreespinsPopup GetAddFreespinsPopup(this global::BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator.FixedStartFreeSpinsPopupComponent self) => default;
        public static global::BRITEVEX.Machines.UI.Popups.PartitionedStartFreespinsPopup GetStartFreeSpinsPopup(this global::BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator.FixedStartFreeSpinsPopupComponent self) => default;
    }
}
