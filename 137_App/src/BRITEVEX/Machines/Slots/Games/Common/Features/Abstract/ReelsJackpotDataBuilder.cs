// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.ReelsJackpotDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class ReelsJackpotDataBuilder
    {
        public ReelsJackpotDataBuilder() { }
        public ReelsJackpotDataBuilder(int[] arg0, dynamic arg1, global::BRITEVEX.Machines.Slots.Games.Game364.Slot.ReelsJackpot.RapidFireReelsJackpotModelDtoFactory arg2, dynamic arg3) { }
    }
}
