/*
 * Builds the animation plans for this game's free-fall reels on top of FreeFallActionPlanBuilder.
 * Win-line playback runs the line animations between two SwapDrawOrder calls, in parallel with a
 * sound sequence. Bang animations get an extra particle animation for reel 0 from the shared
 * CrystalSpellsParticleAnimator, which needs its response set beforehand. The regular-spin stop
 * plan stops all reels together and posts "blink" to icon nodes found on reels that show icon 0.
 * After the start-spin sound fades, it posts "default" to those same nodes.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Lines;
using BRITEVEX.ReelsEngine;
using Monosyne.Actions;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using ReelsEngine;
using static BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans;

namespace BRITEVEX.Machines.Slots.Games.Game298.Slot
{
    internal class CrystalSpellsActionPlanBuilder : FreeFallActionPlanBuilder
    {
        /// <summary>
        /// Shared with the component that created it, which feeds it the spin response it reads
        /// when bang animations are built.
        /// </summary>
        private CrystalSpellsParticleAnimator _particleAnimator;

        public CrystalSpellsActionPlanBuilder(FreeFallReelsEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, IReelsIconsObject animRenderer, string animationName, string bangAnimName, int fallDelay, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator, CrystalSpellsParticleAnimator particleAnimator) : base(engine, lineModel, lineRenderer, animRenderer, animationName, bangAnimName, fallDelay, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {
            _particleAnimator = particleAnimator;
        }

        /// <summary>
        /// Line animations and the win sounds run side by side. The line sequence calls
        /// SwapDrawOrder once before StartLineAnimations and once after it.
        /// </summary>
        protected override AbstractIntervalAction LineAnimation(IReelsLinesObject renderer, AnimationLinesData animationData, float blinkDuration, int blinkIterations, IReelSoundModel sounds, List<List<int>> viewReels)
        {
            var actions = new List<AbstractIntervalAction>();
            actions.Add(new FuncIntervalAction(SwapDrawOrder));
            actions.Add(ActionPlans.Line.StartLineAnimations(engine, renderer, animationData, animationName,
                    blinkDuration, blinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator));
            actions.Add(new FuncIntervalAction(SwapDrawOrder));
            var lineAnimation = new SequenceInterval(actions);
            var soundAnimation = GetSoundAction(animationData, blinkDuration, blinkIterations, sounds); //should be paralleled with line animation
            return actions.Count > 0
                ? new ParallelInterval(lineAnimation, soundAnimation)
                : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Pauses the start-spin sound, restarts the win sound, waits one full blink cycle and then
        /// plays the per-line sounds. The blink action is built only to read its
        /// DurationInMilliseconds, so the delay matches the blink length that LineAnimation uses
        /// with the same duration and iteration count.
        /// </summary>
        private AbstractIntervalAction GetSoundAction(AnimationLinesData animationData, float blinkDuration, int blinkIterations, IReelSoundModel sounds)
        {
            var actionList = new List<AbstractIntervalAction>();
            var blinkDurationMs = ActionPlans.Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds;
            actionList.Add(ActionPlans.Sounds.Pause(sounds.GetStartSpinSound()));
            actionList.Add(ActionPlans.Sounds.Stop(sounds.GetWinSound()));
            actionList.Add(ActionPlans.Sounds.Play(sounds.GetWinSound()));
            actionList.Add(ActionPlans.Delay(blinkDurationMs));
            actionList.AddRange(Sounds.GetSingleLinesSoundActionList(engine, animationData, animationName,
                blinkDuration, blinkIterations, WildIcons));
            return new SequenceInterval(actionList);
        }


        /// <summary>
        /// Base actions come first. The particle flight for reel 0 is appended only when the base
        /// produced at least one action, so a null or empty list is returned unchanged and no
        /// particles fly without a bang.
        /// </summary>
        protected override List<AbstractIntervalAction> CollectBangAnimationActions(List<List<int>> oldViewReels, SetArray<int>[] reels)
        {
            List<AbstractIntervalAction> actions = base.CollectBangAnimationActions(oldViewReels, reels);
            if (actions != null && actions.Count > 0)
            {
                // Only reel 0 is passed, together with the view of reel 0 before the fall.
                actions.Add(_particleAnimator.CreateParticleAnimation(reels[0], oldViewReels[0]));
            }
            return actions;
        }

        /// <summary>
        /// The collected nodes receive "blink" while each reel's stop actions run in parallel. They
        /// receive "default" only after all stops and the fade of the start-spin sound, so the
        /// highlight lasts for the whole stop.
        /// </summary>
        public override AbstractIntervalAction BuildStopRegularSpinPlan(List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            var actions = new List<AbstractIntervalAction>();
            var wilds = new List<GameComponent>();

            for (var r = 0; r < Engine.ReelConfig.ReelCount; r++)
            {
                var i = r;
                actions.Add(StopReel(i, viewReels[i], config, sounds));
                for (var l = 0; l < Engine.ReelConfig.LineCount; l++)
                {
                    // Icon 0 on reel r counts only while the reels from r onward plus those
                    // already found could still reach three. With five reels, reel index 3 and
                    // nothing found gives 5 - 3 + 0 = 2 and is skipped; with one already found it
                    // gives 3 and counts.
                    if ((viewReels[r][l] == 0) && (Engine.ReelConfig.ReelCount - r + wilds.Count >= 3))
                    {
                        // The node is taken at row 0 of the reel whatever row l matched, and one
                        // entry is added per match.
                        var wild = engine.IconModel.Icon(r, 0);
                        if (wild != null)
                        {
                            wilds.Add(wild);
                            actions.Add(new FuncIntervalAction(() => ((ControlNode)wild).PostStateMachineEvent("blink")));
                        }
                    }
                }
            }

            AbstractIntervalAction actionList = new EmptyIntervalAction();
            // Built after the loop so it holds every collected node; with none, the plan ends with
            // an empty action.
            var unblink = wilds.Select(i => new FuncIntervalAction(() => ((ControlNode)i).PostStateMachineEvent("default"))).Cast<AbstractIntervalAction>().ToList();
            if (unblink.Count > 0)
            {
                actionList = new ParallelInterval(unblink);
            }
            return new SequenceInterval(new ParallelInterval(actions), ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound()), actionList);
        }
    }
}
