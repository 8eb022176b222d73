// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.SinfulWinsReelsJackpotModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot
{
    public partial class SinfulWinsReelsJackpotModelDto
    {
        public virtual double GetCollectedPrizePoolWithFractionals() => default;
    }
}
