// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.Dto.ReelLinePositionIconInfo is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.Dto
{
    public partial class ReelLinePositionIconInfo
    {
        public ReelLinePositionIconInfo() { }
        public ReelLinePositionIconInfo(dynamic reelIndex, int lineIndex, int position, int wildIconIndex, int gameFieldIndex) { }
    }
}
