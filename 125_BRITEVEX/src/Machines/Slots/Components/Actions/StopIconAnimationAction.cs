using Monosyne.Entities;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    /// <summary>
    /// Stops the named animation on the icon at the given reel and line; the base class chooses the
    /// icon and when this runs.
    /// </summary>
    public class StopIconAnimationAction : IconAnimationActionBase
    {
        private readonly string _animationName;

        /// <summary>
        /// flipAnimationState (474: false) is a form the machines call; the named animation is stopped whatever it says: it is
        /// stored only (nothing reads it).
        /// </summary>
        public StopIconAnimationAction(ReelEngine reelEngine, int reelIndex, int lineIndex, string animationName = "", bool doActionOnEnd = true, bool flipAnimationState = false) : base(reelEngine, reelIndex, lineIndex, doActionOnEnd)
        {
            _animationName = animationName;
            FlipAnimationState = flipAnimationState;
        }

        public bool FlipAnimationState { get; }

        protected override void RunAnimation(Entity entity)
        {
            _reelEngine.StopAnimation(entity, _animationName);
        }
    }
}
