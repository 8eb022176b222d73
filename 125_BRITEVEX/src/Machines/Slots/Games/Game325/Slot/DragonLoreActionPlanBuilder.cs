/*
 * Builds the action plans for this free-fall game's line wins and decides which winning icons
 * count as doubled. LineAnimation places the engine's standard line animation between two
 * SwapDrawOrder calls and runs that sequence in parallel with a sound sequence from
 * GetSoundAction. The sound sequence's delay is sized to one blink cycle. IsDoubled combines the
 * double and wild icon lists from the constructor with DragonLoreConstants.HighIcons.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Lines;
using BRITEVEX.ReelsEngine;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;
using static BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans;
using Line = ReelsEngine.BaseGame.ReelNetAPI.Line;

namespace BRITEVEX.Machines.Slots.Games.Game325.Slot
{
    internal class DragonLoreActionPlanBuilder : DoubleIconsFreeFallActionPlanBuilder
    {
        /// <summary>
        /// Kept here because IsDoubled reads them; the same lists are also handed to the base
        /// constructor.
        /// </summary>
        private readonly List<int> _doubleIcons;
        private readonly List<int> _wildIcons;

        public DragonLoreActionPlanBuilder(FreeFallReelsEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, IReelsIconsObject animRenderer, string animationName, string bangAnimName, int fallDelay, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator, List<int> doubleIcons) : base(engine, lineModel, lineRenderer, animRenderer, animationName, bangAnimName, fallDelay, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator, doubleIcons)
        {
            _doubleIcons = doubleIcons;
            _wildIcons = wildIcons;
        }

        /// <summary>
        /// SwapDrawOrder runs once before and once after the line animation within one sequence, so
        /// the two calls bracket the lines.
        /// </summary>
        protected override AbstractIntervalAction LineAnimation(IReelsLinesObject renderer, AnimationLinesData animationData, float blinkDuration, int blinkIterations, IReelSoundModel sounds, List<List<int>> viewReels)
        {
            var actions = new List<AbstractIntervalAction>();

            actions.Add(new FuncIntervalAction(SwapDrawOrder, true));
            actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Line.StartLineAnimations(engine, renderer, animationData, animationName, blinkDuration, blinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator));
            actions.Add(new FuncIntervalAction(SwapDrawOrder, true));

            var animation = new SequenceInterval(actions);

            var sound = GetSoundAction(animationData, blinkDuration, blinkIterations, sounds);

            return actions.Count > 0 ? new ParallelInterval(animation, sound) : new EmptyIntervalAction();
        }

        /// <summary>
        /// Pauses the spin sound, then stops and replays the win sound. It waits one full blink
        /// cycle and then appends the per-line sounds.
        /// </summary>
        private AbstractIntervalAction GetSoundAction(AnimationLinesData animationData, float blinkDuration, int blinkIterations, IReelSoundModel sounds)
        {
            var actions = new List<AbstractIntervalAction>();

            // The Blink action is built with no target only to read its length for the given
            // duration and iteration count.
            var blinkTime = global::ReelsEngine.BaseGame.ActionPlans.Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds;

            actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Pause(sounds.GetStartSpinSound()));
            actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sounds.GetWinSound()));
            actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(sounds.GetWinSound()));

            actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Delay(blinkTime));

            actions.AddRange(Common.RegularWildActionPlans.Sounds.GetSingleLinesSoundActionList(engine, animationData, animationName, blinkDuration, blinkIterations, WildIcons));

            return new SequenceInterval(actions);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so a drawn icon is doubled when it is in the double
        /// list, or when it is a wild and the win line also holds a high icon. Line icon indexes
        /// are row-major: with reelCount 5, index 7 maps to reel 7 % 5 = 2 and row 7 / 5 = 1.
        /// </summary>
        protected override bool IsDoubled(int drawIdx, Line winLine, IReadOnlyList<List<int>> viewReels)
        {
            return _doubleIcons.Contains(drawIdx) || _wildIcons.Contains(drawIdx) && winLine.IconsIndexes.Any(icon => DragonLoreConstants.HighIcons.Contains(viewReels[icon % reelCount][icon / reelCount]));
        }
    }
}
