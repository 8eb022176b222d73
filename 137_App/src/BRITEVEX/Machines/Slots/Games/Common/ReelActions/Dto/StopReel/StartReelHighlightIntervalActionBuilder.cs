// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.StartReelHighlightIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class StartReelHighlightIntervalActionBuilder
    {
        public StartReelHighlightIntervalActionBuilder() { }
        public StartReelHighlightIntervalActionBuilder(dynamic anticipatorActivator, dynamic slotEventDispatcher, dynamic reelNumber, dynamic iconPositionInReelIcons, dynamic iconIndex) { }
    }
}
