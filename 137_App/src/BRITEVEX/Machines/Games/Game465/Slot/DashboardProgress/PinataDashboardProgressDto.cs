// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress.PinataDashboardProgressDto is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress
{
    public partial class PinataDashboardProgressDto
    {
    }
}
