// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.IconHandlingExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public static partial class IconHandlingExtensions
    {
        public static global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> CopyReels<TT>(this global::System.Collections.Generic.List<TT> self) => default;
    }
}
