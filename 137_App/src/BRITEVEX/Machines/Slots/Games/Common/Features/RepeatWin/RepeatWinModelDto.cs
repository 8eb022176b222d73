// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin.RepeatWinModelDto is used
// here but not held by this program: the repeat-win feature's DTO (model and view): the wins repeated and whether the spin was
// a bonus spin.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin
{
    public partial class RepeatWinModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public RepeatWinModelDto() { }

        public RepeatWinModelDto(List<double> repeatWins, bool isBonusSpin)
        {
            RepeatWins = repeatWins ?? new List<double>();
            IsBonusSpin = isBonusSpin;
        }

        public virtual List<double> RepeatWins { get; set; } = new List<double>();

        public virtual bool IsBonusSpin { get; set; }
    }
}
