/*
 * Turns a win-line view DTO into timed interval actions that draw and blink paylines, animate
 * winning icons and play win sounds, each reachable by name through a map of animation-set
 * factories. OnInitialize must run first: it stores the event bus publisher, slot parameters, line
 * renderer and reel engine that the builders read. Whole-win sets draw all lines in one batch.
 * Per-line sets walk AnimationFramedLinesDataItems: the special-icons set uses item 0, and the set
 * without special icons skips it. Each framed line lasts as long as its slowest icon animation,
 * and one icon chosen by the special-sound and wild rules supplies its sound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.EventBus;
using BRITEVEX.AnimationActions.Interval;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.ReelsEngine;
using ReelsEngine;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Win;
using Core.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public class DefaultWinLinesFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Slot parameters, line renderer and reel engine stay null until OnInitialize, while
        /// TallIcons and the special list default to empty arrays and are never null.
        /// </summary>
        protected SlotParams SlotParams;
        private IReelsLinesObject _lineRenderObject;
        protected int[] TallIcons;
        protected ReelEngine ReelEngine;

        private IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Icon ids that keep their sound even when wild, and that steer which icon a framed line
        /// takes its sound from.
        /// </summary>
        private readonly int[] _specialIconsWithSound;

        public DefaultWinLinesFeatureActionSource(int[] specialIconsWithSound = null, int[] tallIcons = null)
        {
            _specialIconsWithSound = specialIconsWithSound ?? Array<int>.Empty;
            TallIcons = tallIcons ?? Array<int>.Empty;
        }

        /// <summary>
        /// Each key is a set name mapped to a factory taking the view info and action context;
        /// subclasses call base and add entries, and a duplicate key throws.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>()
            {
                {"General win lines Set", GeneralWinLinesAnimationFunc},
                {"All win lines animation Set", AllWinLinesAnimationFunc},
                {"All win lines sound Set", AllWinLinesSoundFunc},
                {"Repeated per win line silent animation Set", RepeatedPerWinLineSilentAnimationFunc},
                {"Unrepeated per win line silent animation Set", UnrepeatedPerWinLineSilentAnimationFunc},
                {"Per win line animation with sounds Set", PerWinLineWithSoundAnimationFunc},
                {"Per win line silent animation Set", PerWinLineSilentAnimationFunc},
                {"Per win line without special icons animation Set", PerWinLineWithOutSpecialAnimationFunc},
                {"Special icons win line animation Set", SpecialWinLineAnimationFunc},
                {"Clear win lines Set", ClearWinLineFunc}
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _eventBusPublisher = featureInitializeContext.EventBusPublisher;
            // The cast throws InvalidCastException unless the concrete context is
            // FeatureInitializeContext, the type that carries the slot, line and reel objects.
            var initializeContext = (FeatureInitializeContext) featureInitializeContext;
            SlotParams = initializeContext.SlotParams;
            _lineRenderObject = initializeContext.LineRenderObject;
            ReelEngine = initializeContext.ReelEngine;
        }

        protected virtual AbstractIntervalAction ClearWinLineFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // Returns a zero-length empty action, so this set draws and clears nothing itself.
            return new EmptyIntervalAction(0);
        }

        protected virtual AbstractIntervalAction GeneralWinLinesAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // Runs the line/icon animation and the win sound side by side; the sound keeps its
            // empty-lines check, so with no lines both halves are zero-length.
            return new ParallelInterval(AllWinLinesAnimationFunc(featureBuilderViewInfo, featureContext), GetAllWinLinesSound(featureBuilderViewInfo));
        }

        protected AbstractIntervalAction AllWinLinesSoundFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // Passes false so the win sound plays even when the all-lines batch is empty.
            return GetAllWinLinesSound(featureBuilderViewInfo, false);
        }

        private AbstractIntervalAction GetAllWinLinesSound(IFeatureBuilderViewInfo featureBuilderViewInfo, bool allowLineCountCheck = true)
        {
            var winLineDto = (WinLineDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            if (allowLineCountCheck && winLineDto.AnimationAllLinesDataItem.LinesBatch.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }
            // The blink action is built only to read its length and is never run here, so the
            // sound lasts as long as a blink with the configured duration and iterations would.
            var line = ActionPlans.Line.Blink(_lineRenderObject,
                winLineDto.LineConfigInfo.BlinkDuration,
                winLineDto.LineConfigInfo.BlinkIterations);

            // Play, wait, stop in series, so the win sound is cut off when that blink length ends.
            return new SeriesAction(new[]
            {
                ActionPlans.Sounds.Play(winLineDto.ReelSoundModel.GetWinSound()),
                new EmptyIntervalAction(0).WithDuration(line.DurationInMilliseconds),
                ActionPlans.Sounds.Stop(winLineDto.ReelSoundModel.GetWinSound())
            });
        }

        protected virtual AbstractIntervalAction AllWinLinesAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            AbstractIntervalAction action = null;
            var winLineDto = (WinLineDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            // With an empty line batch, action stays null and the method falls back to a
            // zero-length action.
            if (winLineDto.AnimationAllLinesDataItem.LinesBatch.Count > 0)
            {
                var lineAnimation = GetAllWinLineAnimation(winLineDto);
                if (winLineDto.AnimationAllLinesDataItem.IconsBatch.Count > 0)
                {
                    var animationActions = new List<AbstractIntervalAction>();
                    for (var index = 0; index < winLineDto.AnimationAllLinesDataItem.IconsBatch.Count; index++)
                    {
                        // Only icons flagged IsAnimated are animated, each for its own duration
                        // looked up in the reel engine under the DTO's AnimationName, all in
                        // parallel with the lines.
                        if (winLineDto.AnimationAllLinesDataItem.IconsBatch[index].IsAnimated)
                        {
                            var duration = new GetIconAnimationDurationCommand(ReelEngine, winLineDto.AnimationAllLinesDataItem.IconsBatch[index].DrawableIndex, winLineDto.AnimationName).GetCommandResult<float>();
                            animationActions.Add(GetWinLineIconAnimation(winLineDto, winLineDto.AnimationAllLinesDataItem.IconsBatch[index], duration));
                        }
                    }
                    action = new ParallelInterval(lineAnimation, new ParallelInterval(animationActions));
                }
                else
                {
                    // With no icons, the line animation runs alone.
                    action = new SeriesAction(lineAnimation);
                }
            }
            return action ?? new EmptyIntervalAction(0);
        }

        protected virtual AbstractIntervalAction GetAllWinLineAnimation(WinLineDto winLineDto)
        {
            // Draws every line in the batch, blinks them per the line config, then clears the
            // renderer, so the lines vanish as soon as the blink ends.
            return new SeriesAction(
                ActionPlans.Line.AddLinesToDraw(_lineRenderObject, winLineDto.AnimationAllLinesDataItem.LinesBatch),
                new GeneralWinBlinkAction(_lineRenderObject, winLineDto.LineConfigInfo.BlinkDuration, winLineDto.LineConfigInfo.BlinkIterations),
                ActionPlans.Line.ClearLines(_lineRenderObject));
        }

        protected AbstractIntervalAction PerWinLineWithOutSpecialAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var winLineDto = (WinLineDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var framedLinesDataItems = new List<AbstractIntervalAction>();
            // Starts at 1 to skip item 0, the line the special-icons set animates; with one or no
            // framed items the result is zero-length. Example: three items give items 1 and 2 in
            // series, each with sound.
            for (var index = 1; index < winLineDto.AnimationFramedLinesDataItems.Count; index++)
            {
                var animationLinesDataItem = winLineDto.AnimationFramedLinesDataItems[index];
                framedLinesDataItems.Add(GetFramedWinLinesAnimation(winLineDto, animationLinesDataItem));
            }
            if (framedLinesDataItems.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }
            return new SeriesAction(framedLinesDataItems);
        }

        protected AbstractIntervalAction SpecialWinLineAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var winLineDto = (WinLineDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            return GetSpecialFramedWinLinesAnimation(winLineDto);
        }

        protected virtual AbstractIntervalAction GetSpecialFramedWinLinesAnimation(WinLineDto winLineDto)
        {
            // Needs at least one framed item: item 0 animates with sound while a vibration request
            // is published in parallel on the event bus.
            var animationLinesDataItem = winLineDto.AnimationFramedLinesDataItems[0];
            return new ParallelInterval(GetFramedWinLinesAnimation(winLineDto, animationLinesDataItem), new PublishRequestAction<UnitSerializable>(_eventBusPublisher, "Vibration", "Vibrate", new VibrateData { VibrateType = 5 }));
        }

        protected virtual AbstractIntervalAction PerWinLineWithSoundAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var winLineDto = (WinLineDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var framedLinesDataItems = new List<AbstractIntervalAction>();
            // Starts at 0, so the special line plays first and every line keeps its icon sound.
            for (var index = 0; index < winLineDto.AnimationFramedLinesDataItems.Count; index++)
            {
                var animationLinesDataItem = winLineDto.AnimationFramedLinesDataItems[index];
                framedLinesDataItems.Add(GetFramedWinLinesAnimation(winLineDto, animationLinesDataItem));
            }
            if (framedLinesDataItems.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }
            return new QuickSeriesAction(framedLinesDataItems);
        }

        protected virtual AbstractIntervalAction RepeatedPerWinLineSilentAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // Loops the whole-win-then-per-line sequence by wrapping it in RepeatInterval.
            return new RepeatInterval(UnrepeatedPerWinLineSilentAnimationFunc(featureBuilderViewInfo, featureContext));
        }

        protected virtual AbstractIntervalAction UnrepeatedPerWinLineSilentAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var actions = new List<AbstractIntervalAction>();
            // Order matters: all lines blink together first, then each framed line animates
            // silently in turn.
            actions.Add(AllWinLinesAnimationFunc(featureBuilderViewInfo, featureContext));
            actions.Add(PerWinLineSilentAnimationFunc(featureBuilderViewInfo, featureContext));

            if (actions.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            return new QuickSeriesAction(actions);
        }

        protected virtual AbstractIntervalAction PerWinLineSilentAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var winLineDto = (WinLineDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var framedLinesDataItems = new List<AbstractIntervalAction>();
            for (var index = 0; index < winLineDto.AnimationFramedLinesDataItems.Count; index++)
            {
                var animationLinesDataItem = winLineDto.AnimationFramedLinesDataItems[index];
                // Passing false drops the icon sound; the line blink and icon animations stay.
                framedLinesDataItems.Add(GetFramedWinLinesAnimation(winLineDto, animationLinesDataItem, false));
            }
            if (framedLinesDataItems.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }
            return new QuickSeriesAction(framedLinesDataItems);
        }

        protected AbstractIntervalAction GetFramedWinLinesAnimation(WinLineDto winLineDto, AnimationLinesDataItem animationLinesDataItem, bool playSound = true, bool isAddWinLineAnimation = true, bool hasSpecialSymbolIconAnimation = true)
        {
            // Picks the sound icon and the slowest icon duration first; every part of the parallel
            // group below shares them.
            int iconId = GetWinLineIconId(animationLinesDataItem);
            var durationAnim = GetWinLineDuration(winLineDto, animationLinesDataItem);
            var actions = new List<AbstractIntervalAction>();
            if (isAddWinLineAnimation)
            {
                actions.Add(GetWinLineAnimation(winLineDto, animationLinesDataItem, durationAnim));
            }
            if (hasSpecialSymbolIconAnimation)
            {
                // Animates every icon in the batch, not only those flagged IsAnimated as in the
                // whole-win set, each for the shared duration.
                for (var index = 0; index < animationLinesDataItem.IconsBatch.Count; index++)
                {
                    actions.Add(GetWinLineIconAnimation(winLineDto, animationLinesDataItem.IconsBatch[index], durationAnim));
                }
            }
            if (playSound)
            {
                actions.Add(GetWinLineSoundAction(winLineDto, iconId, durationAnim));
            }
            // Empty only when every part is switched off, or when only icon animation is on and
            // the batch has no icons.
            if (actions.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            return new ParallelInterval(actions);
        }

        protected virtual AbstractIntervalAction GetWinLineAnimation(WinLineDto winLineDto, AnimationLinesDataItem animationLinesDataItem, float durationAnim)
        {
            // With durationAnim above zero, TimedIntervalAction binds the blink to that time; at
            // zero (no icons, or no positive durations) the blink runs its configured length.
            var action = ActionPlans.Line.Blink(_lineRenderObject, winLineDto.LineConfigInfo.BlinkDuration, winLineDto.LineConfigInfo.BlinkIterations);
            return new SeriesAction(ActionPlans.Line.AddLinesToDraw(_lineRenderObject, animationLinesDataItem.LinesBatch),
                    durationAnim > 0 ? new TimedIntervalAction(action, durationAnim) : action,
                    ActionPlans.Line.ClearLines(_lineRenderObject));

        }

        protected AbstractIntervalAction GetWinLineSoundAction(WinLineDto winLineDto, int iconId, float durationAnim)
        {
            // The sound stops after durationAnim, matching the line; iconId is passed through as
            // picked, including -1 when no icon qualified.
            return new SeriesAction(
                ActionPlans.Sounds.Play(ReelEngine.IconModel.GetIconSound(iconId)),
                ActionPlans.Delay(durationAnim),
                ActionPlans.Sounds.Stop(ReelEngine.IconModel.GetIconSound(iconId)));
        }

        protected virtual bool ShouldSetWinLineIconId(int iconId, int targetId)
        {
            // True while nothing is picked yet (-1); with a special-sound list, a picked special
            // icon is also replaced by a later non-special one. Example: with specials {9}, batch
            // 9 then 3 picks 9 and then 3 replaces it, while batch 3 then 9 keeps 3.
            var setIcon = iconId == -1;

            if (_specialIconsWithSound.Length != 0)
            {
                var setSoundIcon = Array.IndexOf(_specialIconsWithSound, iconId) != -1 && Array.IndexOf(_specialIconsWithSound, targetId) == -1;
                setIcon |= setSoundIcon;
            }

            return setIcon;
        }

        protected virtual List<int> GetSoundlessIconIndexes()
        {
            // The list constructor copies the wild icons, so RemoveAll leaves SlotParams
            // untouched; wilds that are also special icons keep their sound.
            List<int> soundlessIcons = new List<int>(SlotParams.WildIcons);
            if (_specialIconsWithSound.Length != 0)
            {
                soundlessIcons.RemoveAll(i => Array.IndexOf(_specialIconsWithSound, i) != -1);
            }

            return soundlessIcons;
        }

        protected int GetWinLineIconId(AnimationLinesDataItem animationLinesDataItem)
        {
            // -1 means no icon is picked, and it is returned as is when the batch is empty or
            // every icon is soundless.
            int iconId = -1;
            for (var index = 0; index < animationLinesDataItem.IconsBatch.Count; index++)
            {
                var targetId = animationLinesDataItem.IconsBatch[index].DrawableIndex;
                // Soundless wilds are never picked. Example: with no specials, the batch wild, 5,
                // 7 gives 5, because the wild is skipped and 7 fails once 5 is set. The soundless
                // list is rebuilt on each pass.
                if (ShouldSetWinLineIconId(iconId, targetId) && !GetSoundlessIconIndexes().Contains(targetId))
                {
                    iconId = targetId;
                }
            }
            return iconId;
        }

        private float GetWinLineDuration(WinLineDto winLineDto, AnimationLinesDataItem animationLinesDataItem)
        {
            // Takes the maximum of the icon durations, starting from 0. Example: 1.2 and 0.8 give
            // 1.2. No icons or no positive durations give 0, which leaves the line blink at its
            // own length.
            var durationAnim = 0f;
            for (var index = 0; index < animationLinesDataItem.IconsBatch.Count; index++)
            {
                var dataItem = animationLinesDataItem.IconsBatch[index];
                var anim = new GetIconAnimationDurationCommand(ReelEngine, (int)dataItem.DrawableIndex, winLineDto.AnimationName).GetCommandResult<float>();
                if (anim > durationAnim)
                {
                    durationAnim = anim;
                }
            }
            return durationAnim;
        }

        protected virtual AbstractIntervalAction StartAnimationOnIcon(WinLineDto winLineDto, IconIndex iconIndex, int leadIconLine)
        {
            // Starts on the lead line rather than iconIndex.Line, so a tall icon animates from the
            // smallest line index it covers on that reel.
            return (ActionPlans.Line.StartAnimationOnIcon(ReelEngine, iconIndex.Reel, leadIconLine, winLineDto.AnimationName));
        }

        protected virtual AbstractIntervalAction StopAnimationOnIcon(WinLineDto winLineDto, IconIndex iconIndex, int leadIconLine)
        {
            return ActionPlans.Line.StopAnimationOnIcon(ReelEngine, iconIndex.Reel, leadIconLine, winLineDto.AnimationName);
        }

        protected AbstractIntervalAction GetWinLineIconAnimation(WinLineDto winLineDto, IconIndex iconIndex, float durationAnim)
        {
            var leadIconLine = GetLeadIconLine(winLineDto, iconIndex);

            // Start, hold for durationAnim, stop; both ends use the same reel and lead line, so
            // they target the same position.
            return new SeriesAction(StartAnimationOnIcon(winLineDto, iconIndex, leadIconLine),
                    new EmptyIntervalAction(0).WithDuration(durationAnim),
                    StopAnimationOnIcon(winLineDto, iconIndex, leadIconLine));
        }

        private int GetLeadIconLine(WinLineDto winLineDto, IconIndex iconIndex)
        {
            int leadIconLine = iconIndex.Line;
            // Only tall icons are adjusted; others keep their own line.
            if (TallIcons.Contains(iconIndex.DrawableIndex))
            {
                for (int frameLineIndex = 0; frameLineIndex < winLineDto.AnimationFramedLinesDataItems.Count; ++frameLineIndex)
                {
                    for (var wlIconIndex = 0; wlIconIndex < winLineDto.AnimationFramedLinesDataItems[frameLineIndex].IconsBatch.Count; wlIconIndex++)
                    {
                        var iconTarget = winLineDto.AnimationFramedLinesDataItems[frameLineIndex].IconsBatch[wlIconIndex];
                        if (iconTarget.Reel == iconIndex.Reel && TallIcons.Contains(iconTarget.DrawableIndex))
                        {
                            int currentIconLine = iconTarget.Line;
                            if (currentIconLine < leadIconLine)
                            {
                                leadIconLine = currentIconLine;
                            }
                        }
                    }
                }
            }
            return leadIconLine;
        }
    }
}
