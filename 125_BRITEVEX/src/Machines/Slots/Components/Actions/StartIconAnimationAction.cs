/*
 * Starts a named animation on the icon entity at a reel and line; the base class finds the entity
 * and calls RunAnimation, and an empty name is passed to the engine unchanged.
 */
using Monosyne.Entities;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public class StartIconAnimationAction : IconAnimationActionBase
    {
        private readonly string _animationName;

        public StartIconAnimationAction(ReelEngine reelEngine, int reelIndex, int lineIndex, string animationName = "", bool doActionOnEnd = true) : base(reelEngine, reelIndex, lineIndex, doActionOnEnd)
        {
            _animationName = animationName;
        }

        protected override void RunAnimation(Entity entity)
        {
            _reelEngine.StartAnimation(entity, _animationName);
        }
    }
}
