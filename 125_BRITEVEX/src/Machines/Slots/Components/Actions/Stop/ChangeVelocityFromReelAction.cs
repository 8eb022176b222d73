/*
 * Changes the velocity of every reel after the given start reel; e.g. start reel 1 with 5 reels
 * updates reels 2, 3 and 4, leaving the start reel and earlier ones untouched. The float
 * constructor uses the value as vertical speed, (0, velocity).
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
    /// <summary>
    /// Action to change velocity of the reels following the start reel
    /// </summary>
    internal class ChangeVelocityFromReelAction : BaseAction
    {
        private ReelEngine _engine;
        private int _startReelId;
        private readonly Vector2D _velocity;
        private readonly int _duration;

        internal ChangeVelocityFromReelAction(ReelEngine engine, int startReelId, Vector2D velocity, int duration)
        {
            _engine = engine;
            _startReelId = startReelId;
            _velocity = velocity;
            _duration = duration;
        }

        internal ChangeVelocityFromReelAction(ReelEngine engine, int startReelId, float velocity, int duration) 
            : this(engine, startReelId, new Vector2D(0, velocity), duration)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            return new FuncIntervalAction(() =>
            {
                // Begins at _startReelId + 1, so a start reel at or past the last index changes
                // nothing; the same duration is passed to the engine for each reel.
                for (int i = _startReelId + 1; i < _engine.ReelConfig.ReelCount; i++)
                {
                    _engine.ChangeVelocity(i, _velocity, _duration);
                }
            }, false);
        }
    }
}
