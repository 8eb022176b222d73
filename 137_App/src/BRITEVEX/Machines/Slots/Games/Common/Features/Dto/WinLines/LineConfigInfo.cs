// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.LineConfigInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class LineConfigInfo
    {
        public virtual float BlinkDuration { get; set; }
        public virtual dynamic BlinkIterations { get; set; }
    }
}
