// Stand-in: machine 465's own picker view is not in the tree; the plain picker view of the scene at the path it names.
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;

namespace BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress
{
    public class PinataMinigameViewHolder : ChoiceTypeFreeSpinsMinigameViewHolder
    {
        public PinataMinigameViewHolder(string resourcePath) : base(resourcePath)
        {
        }
    }
}
