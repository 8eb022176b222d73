/*
 * Runs an animation on the icon at one reel and line position. Build wraps Execute in a
 * FuncIntervalAction. When that action runs, Execute looks up the entity stopped at that position
 * in the reel engine and passes it to the subclass's RunAnimation.
 */
using ReelsEngine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public abstract class IconAnimationActionBase : BaseAction
    {
        /// <summary>
        /// Protected so that subclasses can query the same reel engine inside RunAnimation.
        /// </summary>
        protected readonly ReelEngine _reelEngine;

        private readonly int _reelIndex;
        private readonly int _lineIndex;
        private readonly bool _doActionOnEnd;

        public IconAnimationActionBase(ReelEngine reelEngine, int reelIndex, int lineIndex, bool doActionOnEnd = true)
        {
            _reelEngine = reelEngine;
            _reelIndex = reelIndex;
            _lineIndex = lineIndex;
            _doActionOnEnd = doActionOnEnd;
        }

        protected override AbstractIntervalAction Build()
        {
            return new FuncIntervalAction(Execute, _doActionOnEnd);
        }

        protected abstract void RunAnimation(Entity entity);

        /// <summary>
        /// The lookup happens when the action runs, not when it is built. If no entity is found,
        /// nothing is animated, so RunAnimation never receives null.
        /// </summary>
        private void Execute()
        {
            var entity = _reelEngine.GetStopedEntity(_reelIndex, _lineIndex);
            if (entity == null)
            {
                return;
            }
            RunAnimation(entity);
        }
    }
}
