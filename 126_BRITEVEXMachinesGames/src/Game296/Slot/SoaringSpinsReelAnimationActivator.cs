using ReelsEngine;

namespace BRITEVEX.Machines.Games.Game296.Slot
{
    /// <summary>
    /// Combines a background activator with an animation activator, and lets the animation
    /// activator be started on its own.
    /// </summary>
    internal class SoaringSpinsReelAnimationActivator : CompositeReelAnimationActivator
    {
        private readonly IReelAnimationActivator _animActivator;

        public SoaringSpinsReelAnimationActivator(IReelAnimationActivator bgActivator, IReelAnimationActivator animActivator) : base(bgActivator, animActivator)
        {
            _animActivator = animActivator;
        }

        /// <summary>
        /// Starts only the animation activator, bypassing the composite.
        /// </summary>
        internal void StartAnim(IReelActivatorParameters parameters)
        {
            _animActivator.Start(parameters);
        }
    }
}
