// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.StopReelHighlightIntervalActionBuilder is used here but not held by this program.
// Turns the reel's anticipator off (for the icon given; -1 for any).
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public class StopReelHighlightIntervalActionBuilder : IIntervalActionBuilder
    {
        private readonly global::ReelsEngine.IReelAnimationActivator _anticipatorActivator;
        private readonly int _reelNumber;
        private readonly int _iconIndex;

        public StopReelHighlightIntervalActionBuilder(global::ReelsEngine.IReelAnimationActivator anticipatorActivator, int reelNumber, int iconIndex)
        {
            _anticipatorActivator = anticipatorActivator;
            _reelNumber = reelNumber;
            _iconIndex = iconIndex;
        }

        public AbstractIntervalAction BuildAnimation() => new FuncIntervalAction(() =>
            _anticipatorActivator?.Stop(new global::ReelsEngine.ReelActivatorParameters(_reelNumber, -1, _iconIndex)));
    }
}
