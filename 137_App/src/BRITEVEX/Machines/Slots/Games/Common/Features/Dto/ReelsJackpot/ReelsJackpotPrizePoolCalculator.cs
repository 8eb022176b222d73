// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotPrizePoolCalculator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot
{
    public partial class ReelsJackpotPrizePoolCalculator
    {
    }
}
