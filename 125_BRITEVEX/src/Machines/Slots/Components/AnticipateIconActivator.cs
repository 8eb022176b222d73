/*
 * Plays a named animation on one stopped icon of a reel and remembers the parameters, so that each
 * new Start first stops the previous animation. Stop clears that animation from every row of the
 * given reel, and AnimationDuration reads the duration of the same named action from the icon
 * model.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Infra;

namespace BRITEVEX.Machines.Slots.Components
{
    class AnticipateIconActivator : IReelAnimationActivator
    {
        private readonly GameEnvironment _gameEnvironment;
        private readonly string _animationName;
        private readonly int _countRows;
        /// <summary>
        /// Parameters of the animation currently running; null when nothing runs, so Start skips
        /// the stop step.
        /// </summary>
        private IReelActivatorParameters _previousParameters;

        public AnticipateIconActivator(GameEnvironment gameEnvironment, string animationName)
        {
            _gameEnvironment = gameEnvironment;
            _animationName = animationName;
            // Row count used by Stop, read once from ReelConfig.LineCount at construction.
            _countRows = _gameEnvironment.ReelConfig.LineCount;
        }

        public ReelEngine Engine { get; set; }

        public void Start(IReelActivatorParameters parameters)
        {
            if (_previousParameters != null)
            {
                Stop(_previousParameters);
            }

            // When no entity is found the animation is skipped, but the parameters are still
            // recorded, so the next Start still clears that reel.
            var entity = _gameEnvironment.ReelEngine.GetStopedEntity(parameters.ReelNumber, parameters.IconPosition);
            if (entity != null)
            {
                _gameEnvironment.ReelEngine.StartAnimation(entity, _animationName);
            }
            _previousParameters = parameters;
        }

        public void Stop(IReelActivatorParameters parameters)
        {
            // Every row is cleared, not only parameters.IconPosition, so any animation with this
            // name on the reel stops.
            for (var i = 0; i < _countRows; i++)
            {
                var entity = _gameEnvironment.ReelEngine.GetStopedEntity(parameters.ReelNumber, i);
                if (entity != null)
                {
                    _gameEnvironment.ReelEngine.StopAnimation(entity, _animationName);
                }
            }
            _previousParameters = null;
        }

        public float AnimationDuration(IReelActivatorParameters parameters)
        {
            // Returns the action's DurationInMilliseconds, or 0 when the icon is missing or has no
            // action of this name. The icon is looked up by IconIndex, while Start uses
            // IconPosition.
            var icon = _gameEnvironment.IconModel.Icon(parameters.ReelNumber, parameters.IconIndex, true);
            AbstractAction anim;
            if (icon != null && ((ControlNode)icon).Actions.TryGetValue(_animationName, out anim))
            {
                return ((AbstractIntervalAction)anim).DurationInMilliseconds;
            }
            return 0;
        }
    }
}
