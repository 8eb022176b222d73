// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.ChoiceTypeFreeSpinsMinigameViewHolder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class ChoiceTypeFreeSpinsMinigameViewHolder
    {
        public ChoiceTypeFreeSpinsMinigameViewHolder() { }
        public ChoiceTypeFreeSpinsMinigameViewHolder(string arg0) { }
    }
}
