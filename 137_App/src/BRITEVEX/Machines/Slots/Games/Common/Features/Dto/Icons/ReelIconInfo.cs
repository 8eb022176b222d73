// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelIconInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public partial class ReelIconInfo
    {
        public ReelIconInfo() { }
        public virtual int IconId { get; set; }
        public ReelIconInfo(int reelIndex, int iconIndex) { }
        public virtual int ReelIndex { get; set; }
    }
}
