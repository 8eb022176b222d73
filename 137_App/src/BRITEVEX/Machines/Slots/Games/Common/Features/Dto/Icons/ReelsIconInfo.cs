// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelsIconInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public partial class ReelsIconInfo
    {
        public ReelsIconInfo() { }
        public virtual int IconIndex { get; set; }
        public virtual dynamic ReelIndexes { get; set; }
        public ReelsIconInfo(int wildX2IconIndex, int[] wildReels) { }
    }
}
