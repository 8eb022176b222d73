/*
 * Builds the timed sound and animation sequences for this slot's spin stop, scatter, bonus,
 * free-spin and start-spin plans on top of RegularWildActionPlanBuilder. Win animations are
 * described as AnimationLinesData: item 0 holds the paylines and each later item holds highlighted
 * icons. StartSpecialLineSound reads that same layout, playing the win sound for item 0 and then
 * one icon sound per later item, so the scatter and bonus builders always add the payline item
 * first. A server line with LineIndex 0 holds the scatter or bonus icons, and other indices map to
 * lineModel lines one lower.
 */
using System.Collections.Generic;
using System.Linq;
using GameNRE.Logic.Bonus.EnchantedOz.AnticipationModule;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using static BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans;
using Line = ReelsEngine.BaseGame.ReelNetAPI.Line;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    using ActionPlans = EnchantedOzActionPlans;

    class EnchantedOzActionPlanBuilder : RegularWildActionPlanBuilder
    {
        /// <summary>
        /// Drawable indices highlighted in BuildBonusLineAnimation; icons with any other drawable
        /// index get no frame or animation there.
        /// </summary>
        private readonly List<int> _bonusIconDrawIdx = new List<int> { 0, 12 };

        public EnchantedOzActionPlanBuilder(ReelEngine engine, ISlotEventDispatcher slotEventDispatcher, ILineModel lineModel,
            IReelsLinesObject lineRenderer, string animationName, IReelAnimationActivator anticipatorActivator,
            IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator)
            : base(engine, slotEventDispatcher, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {
        }


        /// <summary>
        /// Stops the anticipated spin first and only then fades out the start-spin sound.
        /// </summary>
        public override AbstractIntervalAction BuildStopAnticipatedSpinPlan(List<List<int>> viewReels, IAnticipationConfig config, ISpinConfig spinConfig, IReelSoundModel sounds)
        {
            return new Sequence(new List<AbstractIntervalAction>
            {
                ActionPlans.Spin.AnticipationSpinStop(engine, viewReels, config, spinConfig, anticipatorActivator, sounds),
                global::ReelsEngine.BaseGame.ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound())
            }).AsInterval();
        }

        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines,
            List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig,
            IReelSoundModel sounds)
        {
            var animationData = new AnimationLinesData();
            var winnerLinesData = new AnimationLinesDataItem();
            // Server paylines count from 1 because 0 is the scatter group, so LineIndex 3 maps to
            // lineModel.GetLine(2).
            foreach (var line in winLines.Where(p => p.LineIndex != 0))
            {
                winnerLinesData.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
            }
            // True only when there are no paylines; in that case the start-spin sound is stopped
            // before the animations begin.
            bool somethingWasStarted = winnerLinesData.LinesBatch.Count == 0;
            // The payline item is added even when empty, so animationData[0] always exists for
            // StartSpecialLineSound.
            animationData.Add(winnerLinesData);
            winnerLinesData = new AnimationLinesDataItem();
            var scatterLines = winLines.FirstOrDefault(p => p.LineIndex == 0);
            if (scatterLines != null && scatterLines.IconsIndexes != null)
            {
                foreach (var icon in scatterLines.IconsIndexes)
                {
                    winnerLinesData.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(icon).Line));
                    // Icon indices run row by row across the reels: with 5 reels, icon 7 is reel
                    // 2, row 1; viewReels is indexed by reel, then row.
                    var reelIdx = icon % reelCount;
                    var iconIdx = icon / reelCount;
                    var drawableIdx = viewReels[reelIdx][iconIdx];
                    winnerLinesData.IconsBatch.Add(new IconIndex(reelIdx, iconIdx, drawableIdx, true));
                }
            }
            // This item is added even with no scatter icons, so StartSpecialLineSound still runs
            // one icon-sound step for it.
            animationData.Add(winnerLinesData);

            var sequence = new List<AbstractIntervalAction>();
            if (somethingWasStarted)
            {
                sequence.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));
            }
            // Line animations and their sounds start together, so the sound steps are timed
            // against the same blink settings.
            sequence.Add(new ParallelInterval(new[]
                {
                    global::ReelsEngine.BaseGame.ActionPlans.Line.StartLineAnimations(engine, lineRenderer, animationData, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons,WildEnumerator,viewReels, wildActivator),
                    StartSpecialLineSound(engine, animationData, animationName, config.BlinkDuration, config.BlinkIterations, sounds)
                }));
            
            return new SequenceInterval(sequence);
        }

        public override AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines,
            List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            var animationData = new AnimationLinesData();
            var lineItem = new AnimationLinesDataItem();
            var icons = new List<int>();
            // Icons are taken from every line, paylines and the scatter group alike, but only
            // those with a bonus drawable index are highlighted below.
            foreach (var line in winLines)
            {
                if (line.LineIndex != 0)
                {
                    lineItem.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
                }
                icons.AddRange(line.IconsIndexes);
            }
            animationData.Add(lineItem);
            lineItem = new AnimationLinesDataItem();
            foreach (var icon in icons)
            {
                var reelIdx = icon % reelCount;
                var iconIdx = icon / reelCount;
                var drawableIdx = viewReels[reelIdx][iconIdx];

                if (_bonusIconDrawIdx.Contains(drawableIdx))
                {
                    lineItem.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(icon).Line));
                    lineItem.IconsBatch.Add(new IconIndex(reelIdx, iconIdx, drawableIdx, true));
                }
            }
            animationData.Add(lineItem);

            var sequence = new List<AbstractIntervalAction>
            {
                new ParallelInterval(new[]
                {
                    global::ReelsEngine.BaseGame.ActionPlans.Line.StartLineAnimations(engine, lineRenderer, animationData, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons,WildEnumerator,viewReels, wildActivator),
                    StartSpecialLineSound(engine, animationData, animationName, config.BlinkDuration, config.BlinkIterations, sounds)
                })
            };
            return new SequenceInterval(sequence);
        }

        public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines,
            List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            // With no winning lines the plan is only the configured no-win delay.
            if (winLines.Count == 0)
                return global::ReelsEngine.BaseGame.ActionPlans.Delay(config.NoWinDelay);

            var animationData = new AnimationLinesData();
            var winnerLinesData = new AnimationLinesDataItem();
            // The scatter group is left out here; only paylines are animated, and the win sound is
            // started before the line animations.
            foreach (var line in winLines.Where(line => line.LineIndex != 0))
            {
                winnerLinesData.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
            }
            animationData.Add(winnerLinesData);
            var sequence = new SequenceInterval(new List<AbstractIntervalAction>
            {
                global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(sounds.GetWinSound()),
                global::ReelsEngine.BaseGame.ActionPlans.Line.StartLineAnimations(engine, lineRenderer, animationData, animationName,config.BlinkDuration, config.BlinkIterations, WildIcons,WildEnumerator,viewReels, wildActivator),
            } as IReadOnlyList<AbstractIntervalAction>);
            return sequence;
        }

        public override AbstractIntervalAction BuildStartSpinPlan(ISpinConfig config, IReelSoundModel sounds, IAnticipationConfig anticipatorConfig = null)
        {
            // The win sound from the last spin is stopped before the base start-spin plan runs.
            return new SequenceInterval(new AbstractIntervalAction[]
            {
                global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sounds.GetWinSound()),
                base.BuildStartSpinPlan(config, sounds, anticipatorConfig),
            });
        }

        protected override AbstractIntervalAction GetStartLineSoundAction(AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds)
        {
            // Delegates to the common line sound with this builder's wild icons and animation
            // name.
            return Machines.Slots.Games.Common.RegularWildActionPlans.Sounds.StartLineSound(engine, data, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, true);
        }

        /// <summary>
        /// Plays the sounds that go with scatter and bonus animations: it stops the start-spin
        /// sound, plays the win sound for one blink length if item 0 has paylines, then for each
        /// later item plays one icon's sound for the longest icon animation found.
        /// </summary>
        private static AbstractIntervalAction StartSpecialLineSound(ReelEngine engine, AnimationLinesData animationData, string animation, float blinkDuration, int blinkIterations, IReelSoundModel sounds)
        {
            var actions = new List<AbstractIntervalAction>
            {
                global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sounds.GetStartSpinSound())
            };

            if (animationData[0].LinesBatch.Count > 0)
            {
                // The blink action is built only to read its duration.
                var blinkDuration2 = global::ReelsEngine.BaseGame.ActionPlans.Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds;
                actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(sounds.GetWinSound()));
                actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Delay(blinkDuration2));
                actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sounds.GetWinSound()));
            }

            for (var i = 1; i < animationData.Count; ++i)
            {
                float longestAnimationDuration = 0;
                int iconIdx = -1;
                // Scans animated icons for the longest named animation and takes the sound from
                // the first one whose drawable index is not 0; if every one is 0 or none is
                // animated, iconIdx stays -1.
                foreach (var iconData in animationData[i].IconsBatch)
                {
                    if (iconData.IsAnimated)
                    {
                        var icon = engine.IconModel.Icon(0, iconData.DrawableIndex, true);
                        AbstractAction tmp;
                        if (icon != null && ((ControlNode)icon).Actions.TryGetValue(animation, out tmp) && ((AbstractIntervalAction)tmp).DurationInMilliseconds > longestAnimationDuration)
                        {
                            longestAnimationDuration = ((AbstractIntervalAction)tmp).DurationInMilliseconds;
                        }

                        if (iconData.DrawableIndex != 0)
                        {
                            iconIdx = iconData.DrawableIndex;
                            break;
                        }
                    }
                }

                // When no icon animation longer than 0.0001 ms is found, the sound lasts one blink
                // instead.
                longestAnimationDuration = longestAnimationDuration > 0.0001f
                    ? longestAnimationDuration
                    : global::ReelsEngine.BaseGame.ActionPlans.Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds;


                var sound = engine.IconModel.GetIconSound(iconIdx);
                actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(sound));
                actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Delay(longestAnimationDuration));
                actions.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sound));
            }
            return actions.Count > 0
                ? new SequenceInterval(actions as IReadOnlyList<AbstractIntervalAction>)
                : new EmptyIntervalAction();
        }
    }
}
