// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.StopReelIntervalActionBuilder is used here but not held by this program.
// Stops the engine's reel on its icons.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public class StopReelIntervalActionBuilder : IIntervalActionBuilder
    {
        private readonly global::ReelsEngine.ReelEngine _reelEngine;
        private readonly int _reelNumber;
        private readonly System.Collections.Generic.IEnumerable<int> _reelIcons;

        public StopReelIntervalActionBuilder(global::ReelsEngine.ReelEngine reelEngine, int reelNumber, System.Collections.Generic.IEnumerable<int> reelIcons)
        {
            _reelEngine = reelEngine;
            _reelNumber = reelNumber;
            _reelIcons = reelIcons;
        }

        public AbstractIntervalAction BuildAnimation() =>
            new FuncIntervalAction(() => _reelEngine.Stop(_reelNumber, new System.Collections.Generic.List<int>(_reelIcons)));
    }
}
