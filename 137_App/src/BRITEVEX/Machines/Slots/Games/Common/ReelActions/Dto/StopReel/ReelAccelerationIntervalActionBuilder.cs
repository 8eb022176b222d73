// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelAccelerationIntervalActionBuilder is used here but not held by this program.
// Speeds the engine's reel up to the anticipation speed over the acceleration time.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public class ReelAccelerationIntervalActionBuilder : IIntervalActionBuilder
    {
        private readonly global::ReelsEngine.ReelEngine _reelEngine;
        private readonly int _reelNumber;
        private readonly Monosyne.Vector2D _reelSpeed;
        private readonly int _accelerateTime;

        public ReelAccelerationIntervalActionBuilder(global::ReelsEngine.ReelEngine reelEngine, int reelNumber, Monosyne.Vector2D reelSpeed, int accelerateTime)
        {
            _reelEngine = reelEngine;
            _reelNumber = reelNumber;
            _reelSpeed = reelSpeed;
            _accelerateTime = accelerateTime;
        }

        public AbstractIntervalAction BuildAnimation() =>
            new FuncIntervalAction(() => _reelEngine.ChangeVelocity(_reelNumber, _reelSpeed, _accelerateTime));
    }
}
