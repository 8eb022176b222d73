// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress.PinataMinigameViewHolder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress
{
    public partial class PinataMinigameViewHolder
    {
        public PinataMinigameViewHolder() { }
        public PinataMinigameViewHolder(string arg0) { }
    }
}
