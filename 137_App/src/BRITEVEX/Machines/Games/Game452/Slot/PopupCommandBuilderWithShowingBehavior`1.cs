// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.PopupCommandBuilderWithShowingBehavior is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class PopupCommandBuilderWithShowingBehavior<T>
    {
        public PopupCommandBuilderWithShowingBehavior() { }
        public PopupCommandBuilderWithShowingBehavior(string pathSuffix, dynamic showingBehavior) { }
    }
}
