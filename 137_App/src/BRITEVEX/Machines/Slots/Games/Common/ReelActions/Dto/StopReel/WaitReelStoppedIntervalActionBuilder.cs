// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.WaitReelStoppedIntervalActionBuilder is used here but not held by this program.
// Done when the engine's reel has stopped.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public class WaitReelStoppedIntervalActionBuilder : IIntervalActionBuilder
    {
        private readonly global::ReelsEngine.ReelEngine _reelEngine;
        private readonly int _reelNumber;

        public WaitReelStoppedIntervalActionBuilder(global::ReelsEngine.ReelEngine reelEngine, int reelNumber)
        {
            _reelEngine = reelEngine;
            _reelNumber = reelNumber;
        }

        public AbstractIntervalAction BuildAnimation() => global::ReelsEngine.BaseGame.ActionPlans.Spin.WaitForStopReel(_reelEngine, _reelNumber);
    }
}
