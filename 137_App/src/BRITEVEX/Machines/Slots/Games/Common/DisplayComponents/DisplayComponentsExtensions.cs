// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DisplayComponents.DisplayComponentsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.DisplayComponents
{
    public static partial class DisplayComponentsExtensions
    {
        public static dynamic MakeShowPostponedPopup(this global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher self, bool arg0) => default;
    }
}
