// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.SlotStateProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public partial class SlotStateProvider
    {
        public static bool IsFreespins { get; set; }
    }
}
