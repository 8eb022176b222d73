// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.MultiJackpotModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public partial class MultiJackpotModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiJackpotModelDto
    {
        public virtual bool HasRewards { get; set; }
        public virtual dynamic JackpotTotalWin { get; set; }
        public virtual dynamic PrevTotalWin { get; set; }
        public virtual dynamic TotalWin { get; set; }
    }
}
