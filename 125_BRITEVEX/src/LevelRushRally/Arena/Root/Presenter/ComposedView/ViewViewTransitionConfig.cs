/*
 * Holds one transition rule. The type arguments give the source and target view types that the
 * transitor matches, the flags say whether to await exit and enter, and the optional tag is passed
 * to both animations.
 */
using System;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView
{
    public class ViewViewTransitionConfig<TSource, TTarget> : IViewTransitionConfig
    {
        public Type FromType => typeof(TSource);
        public Type ToType => typeof(TTarget);
        public bool WaitForEnter { get; }
        public bool WaitForExit { get; }
        public object TransitionTag { get; }

        public ViewViewTransitionConfig(bool waitForEnter, bool waitForExit, object transitionTag = null)
        {
            WaitForEnter = waitForEnter;
            WaitForExit = waitForExit;
            TransitionTag = transitionTag;
        }
    }
}
