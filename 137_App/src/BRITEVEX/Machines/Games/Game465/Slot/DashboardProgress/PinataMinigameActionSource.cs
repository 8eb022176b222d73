// Stand-in: machine 465's own picker animations are not in the tree; the plain ones (nothing played).
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;

namespace BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress
{
    public class PinataMinigameActionSource : DefaultPickerMinigameActionSource
    {
        public PinataMinigameActionSource() : base(new ChoiceTypeFreeSpinsMinigameStartAnimationBuilder(), new EmptyMinigameClickAnimationBuilder(),
            new ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder(0, false))
        {
        }
    }
}
