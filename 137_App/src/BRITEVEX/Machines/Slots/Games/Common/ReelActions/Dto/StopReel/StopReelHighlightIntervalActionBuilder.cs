// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.StopReelHighlightIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class StopReelHighlightIntervalActionBuilder
    {
        public StopReelHighlightIntervalActionBuilder() { }
        public StopReelHighlightIntervalActionBuilder(dynamic anticipatorActivator, dynamic reelNumber, int arg2) { }
    }
}
