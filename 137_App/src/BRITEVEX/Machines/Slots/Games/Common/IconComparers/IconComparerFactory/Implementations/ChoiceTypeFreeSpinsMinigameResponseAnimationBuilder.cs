// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder
    {
        public ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder() { }
        public ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder(int timeToShowPopup, bool isDefaultMinigame) { }
    }
}
