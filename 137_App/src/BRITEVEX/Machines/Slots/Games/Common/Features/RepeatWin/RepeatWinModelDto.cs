// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin.RepeatWinModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin
{
    public partial class RepeatWinModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto
    {
        public RepeatWinModelDto() { }
        public RepeatWinModelDto(global::System.Collections.Generic.List<double> repeatWins, bool isBonusSpin) { }
        public virtual dynamic RepeatWins { get; set; }
    }
}
