/*
 * Builds the timed action plans that play after a winning spin. Regular, scatter and bonus wins
 * share one shape: start wild animations, then line animation and line sound side by side, then
 * stop wild animations. Item 0 of the animation data is shown as one combined pass over all
 * winning lines. Each later item is shown one line at a time: draw, blink, stop icons, clear. The
 * sound plan follows the same schedule, and both choose a wait from the wild cycle animation, the
 * icon's own animation or an optional regular-wild override, falling back to the blink length.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Lines;

using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents;
using BRITEVEX.Machines.Slots.Impl;
using BRITEVEX.ReelsEngine;

using System;
using System.Collections.Generic;
using System.Linq;

using static ReelsEngine.BaseGame.ActionPlans;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    class OldExpandingWildActionPlanBuilder : BaseActionPlanBuilder
    {
        /// <summary>
        /// Icon index treated as the regular wild when scanning the visible reels; 3 unless a
        /// subclass changes it before InitData runs.
        /// </summary>
        protected int regularWildIconIndex = 3;
        /// <summary>
        /// False by default. When true, any visible regular wild makes every line wait use
        /// _regularWildAnimationDuration, overriding wild and icon durations.
        /// </summary>
        protected bool customRegularWildIconDuration;

        /// <summary>
        /// Set only by InitData. While it stays 0 the override gives a zero wait, and a zero wait
        /// falls back to the plain blink.
        /// </summary>
        private float _regularWildAnimationDuration;

        public OldExpandingWildActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator)
            : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {

        }

        /// <summary>
        /// Same as the first constructor, but also passes an art engine component and a
        /// skip-animation component through to the base builder.
        /// </summary>
        public OldExpandingWildActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator, ArtEngineComponent artEngineComponent, FinishAnimationComponent skipAnimationComponent)
            : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator, artEngineComponent, skipAnimationComponent)
        {

        }

        protected override List<AbstractIntervalAction> GetRegularLineActions(AnimationLinesData data, List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            actions.Add(new ParallelInterval(startWilds));
            // Unlike the scatter and bonus plans, the line animation here is wrapped in a
            // RepeatInterval with argument 0, while the sound runs unwrapped beside it.
            actions.Add(new ParallelInterval(new RepeatInterval(StartLineAnimations(lineRenderer, data, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels), 0),
                                 StartLineSound(data, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels)));
            actions.Add(new ParallelInterval(stopWilds));

            return actions;
        }

        protected override List<AbstractIntervalAction> GetScatterLineActions(AnimationLinesData data, List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds, bool noWinLinesExceptScatter)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            actions.Add(new ParallelInterval(startWilds));

            // The start-spin sound is stopped here only when the scatter is the sole win; in every
            // case it is stopped again at the head of StartLineSound.
            if (noWinLinesExceptScatter)
                actions.Add(ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));

            actions.Add(new ParallelInterval(StartLineAnimations(lineRenderer, data, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels),
                                 StartLineSound(data, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels)));
            actions.Add(new ParallelInterval(stopWilds));

            // Anticipator animations are stopped last, after the wilds, so they stay up through
            // the scatter presentation.
            actions.Add(BuildStopAnticipatorAnimations(anticipatorConfig));

            return actions;
        }

        protected override List<AbstractIntervalAction> GetBonusLineActions(AnimationLinesData data, List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            // The id lets other code find the start-wild step within the bonus plan.
            actions.Add(new ParallelInterval(startWilds).WithId(StartWildsActionId));
            actions.Add(new ParallelInterval(StartLineAnimations(lineRenderer, data, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels),
                                 StartLineSound(data, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels)));
            actions.Add(new ParallelInterval(stopWilds));

            return actions;
        }

        /// <summary>
        /// Icon indexes are flat grid positions, so the reel is the index modulo reelCount; with 5
        /// reels, index 7 falls on reel 2. Returns true as soon as any icon of any line lands on
        /// the reel.
        /// </summary>
        protected bool ContainsReel(List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, int reel)
        {
            foreach (var line in winLines)
            {
                foreach (var iconIndex in line.IconsIndexes)
                {
                    if (iconIndex % reelCount == reel)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the combined pass for all winning lines: draw them, start wild cycles, then blink
        /// for a chosen time. The first icon in the batch whose drawable is a wild sets the wait
        /// through the activator's cycle duration. The regular-wild override can replace that.
        /// </summary>
        public virtual void ProcessWinningLinesAnimations(List<AbstractIntervalAction> actions, AbstractIntervalAction blinkAction, IReelsLinesObject renderer, AnimationLinesDataItem animationDataItem, string animation,
                       float blinkDuration, int blinkIterations, List<int> wildIcons,
                       IWildEnumerator wildEnumerator, List<List<int>> viewReels)
        {
            float animationDuration = 0f;


            actions.Add(Line.AddLinesToDraw(renderer, animationDataItem.LinesBatch));

            if (wildActivator != null && animationDataItem.Wilds.Count > 0)
            {
                IconIndex iconIndex = animationDataItem.IconsBatch.FindAll(p => wildIcons.Contains(p.DrawableIndex)).FirstOrDefault();

                if (iconIndex != null)
                {
                    animationDuration = wildActivator.AnimationDuration(new ReelActivatorParameters(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, WildActivator.CycleAnimation));
                }

                // The lambda runs when the plan plays, not now. It starts the cycle animation on
                // every icon that sits on each reel listed in Wilds, so a wild reel animates all
                // of its batch icons.
                actions.Add(new FuncIntervalAction(
                () =>
                {
                    foreach (var wld in animationDataItem.Wilds)
                    {
                        foreach (var iconIndexInner in animationDataItem.IconsBatch.FindAll(p => p.Reel == wld))
                        {
                            wildActivator.Start(new ReelActivatorParameters(iconIndexInner.Reel, iconIndexInner.Line, iconIndexInner.DrawableIndex, WildActivator.CycleAnimation));
                        }
                    }
                }));
            }

            if (customRegularWildIconDuration && viewReels.Any(line => line.Contains(regularWildIconIndex)))
                animationDuration = _regularWildAnimationDuration;

            // A positive wait stretches the shared blink to that length, so 1200 gives a 1200-long
            // blink; zero keeps the blink's own timing.
            actions.Add(animationDuration > 0f ? new TimedIntervalAction(blinkAction, animationDuration) : blinkAction);
        }

        /// <summary>
        /// Handles items from index 1 on, since item 0 is the combined pass. Each icon can reset
        /// the wait, and later assignments win. An animated icon raises the wait to its animation
        /// length if longer; a wild in the item then replaces it with the wild cycle duration, and
        /// the regular-wild override replaces both. A non-animated icon overwrites the wait with
        /// the wild cycle duration whenever an activator exists. So the last icon in the batch
        /// decides.
        /// </summary>
        public virtual void ProcessSingleLineAnimations(List<AbstractIntervalAction> actions, AbstractIntervalAction blinkAction, IReelsLinesObject renderer, AnimationLinesData animationData, string animation,
                       float blinkDuration, int blinkIterations, List<int> wildIcons,
                       IWildEnumerator wildEnumerator, List<List<int>> viewReels)
        {
            for (var index = 1; index < animationData.Count; ++index)
            {
                var animationDuration = 0f;

                var prevMinusCurrent = new HashSet<IconIndex>(animationData[index - 1].IconsBatch);
                var currentMinusPrev = new HashSet<IconIndex>(animationData[index].IconsBatch);

                prevMinusCurrent.ExceptWith(currentMinusPrev);
                currentMinusPrev.ExceptWith(prevMinusCurrent);

                foreach (IconIndex iconIndex in animationData[index].IconsBatch)
                {
                    if (iconIndex.IsAnimated)
                    {
                        var control = engine.IconModel.Icon(0, iconIndex.DrawableIndex);

                        if (control != null && control.Actions.TryGetValue(animation, out AbstractAction actionOut) && actionOut.DurationInMilliseconds > animationDuration)
                        {
                            animationDuration = actionOut.DurationInMilliseconds;
                        }

                        if (animationData[index].Wilds.Count > 0 && wildActivator != null)
                        {
                            IconIndex iconIndexWild = animationData[index].IconsBatch.FindAll(p => wildIcons.Contains(p.DrawableIndex)).FirstOrDefault();

                            if (iconIndexWild != null)
                            {
                                animationDuration = wildActivator.AnimationDuration(new ReelActivatorParameters(iconIndexWild.Reel, iconIndexWild.Line, iconIndexWild.DrawableIndex, WildActivator.CycleAnimation));
                            }
                        }

                        if (customRegularWildIconDuration)
                        {
                            if (viewReels.Any(line => line.Contains(regularWildIconIndex)))
                                animationDuration = _regularWildAnimationDuration;
                        }

                        // Only animated icons get the "repeated" animation started, but the stop
                        // step below runs on every icon in the batch.
                        actions.Add(Line.StartAnimationOnIcon(engine, iconIndex.Reel, iconIndex.Line, "repeated"));
                    }
                    else if (wildActivator != null)
                    {
                        animationDuration = wildActivator.AnimationDuration(new ReelActivatorParameters(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, WildActivator.CycleAnimation));
                    }
                }

                actions.Add(Line.AddLinesToDraw(renderer, animationData[index].LinesBatch));
                actions.Add(animationDuration > 0f ? new TimedIntervalAction(blinkAction, animationDuration) : blinkAction);
                actions.AddRange(animationData[index].IconsBatch.Select(iconIndex => Line.StopAnimationOnIcon(engine, iconIndex.Reel, iconIndex.Line, "repeated")));
                // Clearing after each line leaves the renderer empty, so the next item draws only
                // its own lines.
                actions.Add(Line.ClearLines(renderer));
            }
        }

        /// <summary>
        /// Expects at least one data item, since item 0 is read directly. The combined pass runs
        /// only when item 0 has lines. If neither pass queues anything, a zero-length empty action
        /// is returned instead of an empty sequence.
        /// </summary>
        public virtual AbstractIntervalAction StartLineAnimations(IReelsLinesObject renderer, AnimationLinesData animationData, string animation, float blinkDuration, int blinkIterations, List<int> wildIcons, IWildEnumerator wildEnumerator, List<List<int>> viewReels)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            AbstractIntervalAction blinkAction = Line.Blink(renderer, blinkDuration, blinkIterations);

            if (animationData[0].LinesBatch.Count > 0)
            {
                ProcessWinningLinesAnimations(actions, blinkAction, renderer, animationData[0], animation, blinkDuration, blinkIterations, wildIcons, wildEnumerator, viewReels);
            }

            ProcessSingleLineAnimations(actions, blinkAction, renderer, animationData, animation, blinkDuration, blinkIterations, wildIcons, wildEnumerator, viewReels);

            if (actions.Count > 0)
            {
                return new SequenceInterval(actions);
            }

            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Builds the sound track that runs beside StartLineAnimations and follows its schedule.
        /// The list starts with stopping the start-spin sound, so line sounds never overlap it.
        /// </summary>
        public virtual AbstractIntervalAction StartLineSound(AnimationLinesData animationData, string animation, float blinkDuration, int blinkIterations, IReelSoundModel sounds, List<int> wildIcons, IWildEnumerator wildEnumerator, List<List<int>> viewReels)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>()
            {
                ActionPlans.Sounds.Stop(sounds.GetStartSpinSound())
            };

            if (animationData[0].LinesBatch.Count != 0)
            {
                ProcessWinningLinesSound(actions, animationData[0], blinkDuration, blinkIterations, sounds, wildIcons, wildEnumerator, viewReels);
            }

            ProcessSingleLinesSound(actions, animationData, animation, blinkDuration, blinkIterations, wildIcons, wildEnumerator, viewReels);

            if (actions.Count > 0)
            {
                return new SequenceInterval(actions);
            }

            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Picks the wait the same way as the combined animation pass, but without icon animation
        /// lengths. A blink is built with a null renderer only to read its duration as the
        /// fallback. The win sound plays for exactly that wait and is then stopped.
        /// </summary>
        public virtual void ProcessWinningLinesSound(List<AbstractIntervalAction> actions, AnimationLinesDataItem animationDataItem,
                      float blinkDuration, int blinkIterations, IReelSoundModel sounds, List<int> wildIcons,
                      IWildEnumerator wildEnumerator, List<List<int>> viewReels)
        {
            float animDuration = 0f;

            if (wildActivator != null && animationDataItem.Wilds.Count > 0)
            {
                IconIndex iconIndex = animationDataItem.IconsBatch.FindAll(p => wildIcons.Contains(p.DrawableIndex)).FirstOrDefault();

                if (iconIndex != null)
                {
                    animDuration = wildActivator.AnimationDuration(new ReelActivatorParameters(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, WildActivator.CycleAnimation));
                }
            }

            if (customRegularWildIconDuration && viewReels.Any(line => line.Contains(regularWildIconIndex)))
                animDuration = _regularWildAnimationDuration;

            actions.Add(ActionPlans.Sounds.Play(sounds.GetWinSound()));
            actions.Add(Delay(animDuration > 0f ? animDuration : Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds));
            actions.Add(ActionPlans.Sounds.Stop(sounds.GetWinSound()));
        }

        /// <summary>
        /// For each item from index 1, plays the sound of one icon for the line's wait. The wait
        /// starts from the animated icon's own length. If the item has wilds, the last wild
        /// drawable in the batch is mapped through the wild enumerator to the index the activator
        /// expects, and its cycle duration replaces the wait. The regular-wild override comes
        /// after.
        /// </summary>
        public virtual void ProcessSingleLinesSound(List<AbstractIntervalAction> actions, AnimationLinesData animationData, string animation,
                               float blinkDuration, int blinkIterations, List<int> wildIcons,
                               IWildEnumerator wildEnumerator, List<List<int>> viewReels)
        {
            for (var index = 1; index < animationData.Count; ++index)
            {
                var animDuration = 0f;
                var winIcon = -1;

                foreach (IconIndex iconIndex in animationData[index].IconsBatch)
                {
                    if (iconIndex.IsAnimated)
                    {
                        ControlNode iconNode = (ControlNode)engine.IconModel.Icon(0, iconIndex.DrawableIndex);

                        if (iconNode != null && iconNode.Actions.TryGetValue(animation, out AbstractAction animAction) && animAction.DurationInMilliseconds > animDuration)
                        {
                            animDuration = animAction.DurationInMilliseconds;
                        }

                        if (animationData[index].Wilds.Count > 0)
                        {
                            var iconWild = -1;
                            IEnumerable<IconIndex> wildIconBatch = animationData[index].IconsBatch.Where(icon => wildIcons.Any(wild => wild == icon.DrawableIndex));

                            foreach (IconIndex wildIconIndex in wildIconBatch)
                            {
                                iconWild = wildIconIndex.DrawableIndex;
                            }

                            if (iconWild != -1)
                            {
                                int correctIconIndex = wildEnumerator.GetIconIndex(iconWild, iconIndex.Reel, iconIndex.Line, viewReels);

                                if (wildActivator != null)
                                {
                                    animDuration = wildActivator.AnimationDuration(new ReelActivatorParameters(iconIndex.Reel, iconIndex.Line, correctIconIndex, WildActivator.CycleAnimation));
                                }
                            }
                        }

                        if (customRegularWildIconDuration)
                        {
                            if (viewReels.Any(line => line.Contains(regularWildIconIndex)))
                                animDuration = _regularWildAnimationDuration;
                        }

                        // The first animated non-wild icon picks the sound and ends the scan, so
                        // icons after it affect neither the sound nor the wait. If none qualifies,
                        // winIcon stays -1 and is passed on as -1.
                        if (winIcon == -1 && wildIcons.All(wildIcon => wildIcon != iconIndex.DrawableIndex))
                        {
                            winIcon = iconIndex.DrawableIndex;
                            break;
                        }
                    }
                }

                // Waits at or below 0.0001 count as zero and fall back to the blink duration.
                animDuration = animDuration > 0.0001f ? animDuration : Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds;
                SoundPlayerNode sound = engine.IconModel.GetIconSound(winIcon);

                actions.Add(ActionPlans.Sounds.Play(sound));
                actions.Add(Delay(animDuration));
                actions.Add(ActionPlans.Sounds.Stop(sound));
            }
        }

        /// <summary>
        /// Only the key's presence is checked; the icon read is the regularWildIconIndex field, and
        /// its animation length becomes the override duration. Without the key the override stays
        /// 0.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            base.InitData(data);

            if (data.ContainsKey("RegularWildIconIndex"))
            {
                _regularWildAnimationDuration = engine.IconModel.Icon(0, regularWildIconIndex).Actions[""].DurationInMilliseconds;
            }
        }
    }
}
