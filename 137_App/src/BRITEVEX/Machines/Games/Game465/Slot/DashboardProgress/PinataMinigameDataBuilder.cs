// Stand-in: machine 465's own picker data is not in the tree; the plain picker data (empty start, plain pick).
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;

namespace BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress
{
    public class PinataMinigameDataBuilder : DefaultPickerMinigameDataBuilder
    {
        public PinataMinigameDataBuilder() : base(new EmptyMinigameStartDataBuilder(), new ChoiceTypeFreeSpinsMinigameResponseDataBuilder())
        {
        }
    }
}
