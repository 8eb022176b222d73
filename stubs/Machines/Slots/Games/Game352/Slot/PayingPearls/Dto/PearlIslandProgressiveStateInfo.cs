// Stand-in written from the program's callers: Machines.Slots.Games.Game352.Slot.PayingPearls.Dto.PearlIslandProgressiveStateInfo is used here but not held by this program.

namespace Machines.Slots.Games.Game352.Slot.PayingPearls.Dto
{
    public partial class PearlIslandProgressiveStateInfo
    {
    }
}
