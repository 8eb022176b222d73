// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.ReelsJackpotModelDtoFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot
{
    public partial class ReelsJackpotModelDtoFactory
    {
        public ReelsJackpotModelDtoFactory() { }
    }
}
