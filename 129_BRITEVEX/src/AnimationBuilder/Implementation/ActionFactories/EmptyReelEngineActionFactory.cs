/*
 * Placeholder reel-engine action factory for contexts without reels. Each of its five methods
 * ignores its indices and flags and throws InvalidOperationException immediately, so any reel
 * action requested from a container holding it fails while the animation is being built.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class EmptyReelEngineActionFactory : IReelEngineActionFactory
    {
        /// <summary>
        /// No index range is checked, because the throw happens before any argument is used.
        /// </summary>
        public AbstractIntervalAction CreatePlayIconAnimationAction(int gameFieldIndex, int reelIndex,
            int lineIndex, bool playOnEnd = true, string animationName = "")
        {
            throw new InvalidOperationException("EmptyReelEngineActionFactory is empty implementation for IReelEngineActionFactory.");
        }

        public AbstractIntervalAction CreateStopIconAnimationAction(int gameFieldIndex, int reelIndex,
            int lineIndex, bool playOnEnd = true, string animationName = "")
        {
            throw new InvalidOperationException("EmptyReelEngineActionFactory is empty implementation for IReelEngineActionFactory.");
        }

        public AbstractIntervalAction CreateChangeIconDrawIdAction(int gameFieldIndex, int reelIndex,
            int lineIndex, int newIconDrawId, bool changeOnEnd = true)
        {
            throw new InvalidOperationException("EmptyReelEngineActionFactory is empty implementation for IReelEngineActionFactory.");
        }

        public AbstractIntervalAction CreateChangeIconVisibilityAction(int gameFieldIndex, int reelIndex,
            int lineIndex, bool isVisible, bool changeOnEnd = true)
        {
            throw new InvalidOperationException("EmptyReelEngineActionFactory is empty implementation for IReelEngineActionFactory.");
        }

        /// <summary>
        /// Unlike the other methods, this one takes an object id, and it is ignored just the same.
        /// </summary>
        public AbstractIntervalAction CreateChangePositionOnReelsAction(string objectId, int gamefieldIndex,
            int reelIndex, int lineIndex, bool changeOnEnd = true)
        {
            throw new InvalidOperationException("EmptyReelEngineActionFactory is empty implementation for IReelEngineActionFactory.");
        }
    }
}
