/*
 * Builds the timed action plans that play a slot machine's win presentation, including wild
 * symbols that can expand to fill a whole reel. Each Build method gathers win lines into an
 * AnimationLinesData list. Item 0 always holds every paying line, and later items hold per-line or
 * per-symbol frames. CollectWildsActions produces the start and stop wild animation steps and
 * records which reels hold wilds. The base class's StartLineAnimations and StartLineSound then
 * call back into the Process overrides here to turn those items into blink, icon and sound steps.
 * CollectWildsActions writes expanded wilds into the caller's viewReels, so every check made after
 * it sees the expanded reels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using SM.ExperimentalNewMinigame.Actions;
using SM.ExperimentalNewMinigame.Actions.NewMinigame;
using BRITEVEX.Machines.Slots.Common;
using BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.ReelsEngine;
using AbstractIntervalAction = Monosyne.Actions.Interval.AbstractIntervalAction;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
    /// <summary>
    /// Overrides the plan builders of OldExpandingWildActionPlanBuilder to play wild animations
    /// before line blinking, and to cut symbol or reel frames out of each win line's polyline.
    /// </summary>
    class ExpandingWildsActionPlanBuilder : OldExpandingWildActionPlanBuilder
    {
        
        /// <summary>
        /// Id given to the scatter plan's combined animation-and-sound step, so that step can be
        /// found inside the EditableSequenceInterval that BuildScatterLineAnimation returns.
        /// </summary>
        public const string StartLineAnimationId = "startLineAnimationAction";

        /// <summary>
        /// When true, plans use BuildTriggerEnableBPAction for the bottom-panel step, and the
        /// no-win free-spin plan puts it before its delay. When false, GetEnableBottomPanelAction
        /// gives a zero-length placeholder instead.
        /// </summary>
        protected bool useEnableBpAction = false;

        /// <summary>
        /// Builds without an art engine or skip-animation component, so skipAnimationComponent is
        /// not supplied and the skippable insertion in the line plans does not run unless the base
        /// sets it.
        /// </summary>
        public ExpandingWildsActionPlanBuilder(ReelEngine engine,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            string animationName,
            IReelAnimationActivator anticipatorActivator,
            IReelAnimationActivator wildActivator,
            IReelAnimationActivator featureActivator,
            List<int> wildIcons,
            List<int> scatterIcons,
            IWildEnumerator wildEnumerator)
            : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {
        }

        /// <summary>
        /// Builds with a skip-animation component, which the regular and auto-spin plans use to
        /// insert skippable steps once the wild start steps are built.
        /// </summary>
        public ExpandingWildsActionPlanBuilder(ReelEngine engine,
                                               ILineModel lineModel,
                                               IReelsLinesObject lineRenderer,
                                               string animationName,
                                               IReelAnimationActivator anticipatorActivator,
                                               IReelAnimationActivator wildActivator,
                                               IReelAnimationActivator featureActivator,
                                               List<int> wildIcons,
                                               List<int> scatterIcons,
                                               IWildEnumerator wildEnumerator,
                                               ArtEngineComponent artEngineComponent,
                                               FinishAnimationComponent skipAnimationComponent)
            : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator, artEngineComponent, skipAnimationComponent)
        {
        }

        /// <summary>
        /// Prepends one step that stops any wild animation still running from the previous spin,
        /// then runs the base start-spin plan.
        /// </summary>
        public override AbstractIntervalAction BuildStartSpinPlan(ISpinConfig config, IReelSoundModel sounds, IAnticipationConfig anticipatorConfig)
        {
            return new SequenceInterval(
                new FuncIntervalAction(() =>
                {
                    if (wildActivator != null)
                    {
                        // Covers every grid cell for every wild icon, stopping both the plain
                        // animation (index 0) and the cycle animation, because a cell may have
                        // been left in either state.
                        for (var i = 0; i < engine.ReelConfig.ReelCount; i++)
                        {
                            for (var j = 0; j < engine.ReelConfig.LineCount; j++)
                            {
                                foreach (var wildIcon in this.WildIcons)
                                {
                                    wildActivator.Stop(new ReelActivatorParameters(i, j, wildIcon, 0));
                                    wildActivator.Stop(new ReelActivatorParameters(i, j, wildIcon, WildActivator.CycleAnimation));
                                }
                            }
                        }
                    }
                }, true),
                base.BuildStartSpinPlan(config, sounds, anticipatorConfig)
            );
        }

        /// <summary>
        /// Builds the display item for one win line: each cell on the line gets an icon entry and a
        /// coloured frame, and the rest of the line is drawn white with those frames cut out.
        /// </summary>
        protected AnimationLinesDataItem MakeExcludedLineDataItem(Line winLine, List<List<int>> viewReels, List<int> wildIcons)
        {
            var item = new AnimationLinesDataItem();
            // Line.LineIndex is 1-based for paylines, while the line model is 0-based.
            var lineIndex = winLine.LineIndex - 1;
            var excludedPolylineData = this.lineModel.GetLineData(lineIndex);
            var lineColor = this.lineModel.GetLine(lineIndex).Line.Vertices[0].Color;
            var lineWidth = this.lineModel.GetLine(lineIndex).Line.Width;

            foreach (int lineIndexAtLineIconsIndexes in winLine.IconsIndexes)
            {
                // Cell indexes run row by row: with 5 reels, index 7 is reel 7 % 5 = 2, row 7 / 5
                // = 1.
                var reelNumber = lineIndexAtLineIconsIndexes % this.reelCount;
                var lineNumberAtReel = lineIndexAtLineIconsIndexes / this.reelCount;
                var symbolAtCurrentPosition = viewReels[reelNumber][lineNumberAtReel];
                // A wild whose WildSize equals the reel height fills the reel, so the whole-reel
                // frame is used and the icon is not animated here, because the wild activator
                // animates it. Any other cell gets a single-symbol frame and an animated icon.
                if (wildIcons.Contains(symbolAtCurrentPosition) && this.WildEnumerator.WildSize == viewReels[reelNumber].Count)
                {
                    item.IconsBatch.Add(new IconIndex(reelNumber, lineNumberAtReel, symbolAtCurrentPosition, false));
                    this.lineModel.GetReelBoundLine(reelNumber, lineIndexAtLineIconsIndexes).Color = lineColor;
                    // Each cut removes the frame's section from the polyline that is left, so
                    // after the loop it holds only the line parts between frames.
                    excludedPolylineData = PolylineExcluder.Exclude(excludedPolylineData, this.lineModel.GetReelBoundLineData(reelNumber, lineIndexAtLineIconsIndexes));
                    item.LinesBatch.Add(new ColoringLine(lineColor, this.lineModel.GetReelBoundLine(reelNumber, lineIndexAtLineIconsIndexes).Line));
                }
                else
                {
                    item.IconsBatch.Add(new IconIndex(reelNumber, lineNumberAtReel, symbolAtCurrentPosition, true));
                    this.lineModel.GetSymbolBoundLine(lineIndexAtLineIconsIndexes).Color = lineColor;
                    excludedPolylineData = PolylineExcluder.Exclude(excludedPolylineData, this.lineModel.GetSymbolBoundLineData(lineIndexAtLineIconsIndexes));
                    item.LinesBatch.Add(new ColoringLine(lineColor, this.lineModel.GetSymbolBoundLine(lineIndexAtLineIconsIndexes).Line));
                }
            }

            // The remaining polyline is drawn white at the original line width.
            item.LinesBatch.Add(new ColoringLine(Color.White, excludedPolylineData.ToLine(lineWidth)));

            return item;
        }

        /// <summary>
        /// Auto spins reuse the free-spin plan but with skipping allowed.
        /// </summary>
        public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            return BuildFreeSpinsLineAnimation(winLines, viewReels, config, sounds, true);
        }

        /// <summary>
        /// Builds the plan for a regular win: wilds start together, then line animations repeat
        /// with the line sound, then wilds stop. Skippable steps are added when a skip component is
        /// present.
        /// </summary>
        public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            var lineData = new AnimationLinesData();
            var animationDataItem = new AnimationLinesDataItem();

            // Item 0 collects every payline so they can be drawn together. Entries with LineIndex
            // 0 are not paylines and are skipped.
            foreach (var line in winLines.Where(line => line.LineIndex != 0))
            {
                animationDataItem.LinesBatch.Add(this.lineModel.GetLine(line.LineIndex - 1));
            }

            lineData.Add(animationDataItem);

            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();
            var wildsList = new List<int>();

            // Must run before the per-line loop below: it writes expanded wilds into viewReels,
            // and that loop and MakeExcludedLineDataItem then test the expanded cells.
            CollectWildsActions(viewReels, winLines, wildsList, startWilds, stopWilds, animationDataItem);

            // Adds one excluded-line item for each cell that holds any wild icon, and exactly one
            // item when the line has no wild.
            foreach (var line in winLines)
            {
                if (line.LineIndex == 0) continue;
                
                List<int> wildsAtLine = new List<int>();
                foreach (int wildIcon in WildIcons)
                {
                    foreach (var lineIndexesAtLine in line.IconsIndexes)
                    {
                        var currentReel = lineIndexesAtLine % this.reelCount;
                        var currentLine = lineIndexesAtLine / this.reelCount;

                        if (viewReels[currentReel][currentLine] == wildIcon)
                        {
                            var excludedLineDataItem = MakeExcludedLineDataItem(line, viewReels, WildIcons);
                            lineData.Add(excludedLineDataItem);
                            wildsAtLine.Add(wildIcon);
                        }
                    }
                }

                if (!wildsAtLine.Any())
                {
                    var excludedLineDataItem = MakeExcludedLineDataItem(line, viewReels, WildIcons);
                    lineData.Add(excludedLineDataItem);
                }
            }

            // Every item, item 0 included, gets the same list of wild reels so each Process method
            // can tell whether wild timing applies.
            foreach (AnimationLinesDataItem dataItem in lineData)
            {
                dataItem.Wilds.AddRange(wildsList);
            }

            // Fixed step order: start wilds (tagged StartWildsActionId), bottom panel, repeating
            // line animations in parallel with the line sound, then stop wilds.
            var result = new List<AbstractIntervalAction>
                {
                    startWilds.ParallelIntervalWithId(StartWildsActionId),
                    GetEnableBottomPanelAction(),
                    new ParallelInterval(
                        new AbstractIntervalAction[]
                        {
                            new RepeatInterval(
                                StartLineAnimations(this.lineRenderer, lineData, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels),
                                0),
                            StartLineSound(lineData, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels)
                        }),
                    new ParallelInterval(stopWilds)
                };

            var resultAction = new EditableSequenceInterval(result);
            // InsertSkippableActions receives the number of wild start steps along with the
            // editable sequence. Its result is then re-wrapped as a plain SequenceInterval.
            if (skipAnimationComponent != null)
            {
                InsertSkippableActions(resultAction, startWilds.Count);
            }

            return new SequenceInterval(resultAction.ChildActions);
        }

        public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            return BuildFreeSpinsLineAnimation(winLines, viewReels, config, sounds, false);
        }


        /// <summary>
        /// Shared by free spins (not skippable) and auto spins (skippable). It plays the win sound
        /// around one pass of line animations without a separate line-sound step.
        /// </summary>
        public AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds, bool skipable)
        {
            // When nothing wins, only the no-win delay is played, with the bottom-panel step
            // before it if useEnableBpAction is set.
            if (winLines.Count == 0)
            {
                if(useEnableBpAction)
                {
                    return new SeriesAction(
                       GetEnableBottomPanelAction(),
                       ActionPlans.Delay(config.NoWinDelay)
                   );
                }
                else
                {
                    return ActionPlans.Delay(config.NoWinDelay);
                }
            }
            var lineData = new AnimationLinesData();
            var animationDataItem = new AnimationLinesDataItem();

            foreach (var line in winLines.Where(line => line.LineIndex != 0))
            {
                animationDataItem.LinesBatch.Add(this.lineModel.GetLine(line.LineIndex - 1));
            }

            lineData.Add(animationDataItem);

            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();

            // Wild reels are written straight into item 0's Wilds, because this plan has only that
            // item.
            CollectWildsActions(viewReels, winLines, lineData[0].Wilds, startWilds, stopWilds, animationDataItem);

            var result = new List<AbstractIntervalAction>
                {
                    startWilds.ParallelIntervalWithId(StartWildsActionId),
                    GetEnableBottomPanelAction(),
                    ActionPlans.Sounds.Play(sounds.GetWinSound()),
                    StartLineAnimations(this.lineRenderer, lineData, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels),
                    new ParallelInterval(stopWilds),
                    ActionPlans.Sounds.Stop(sounds.GetWinSound())
                };

            // The skippable path builds the same steps but passes them through
            // InsertSkippableActions when a skip component exists.
            if (!skipable)
            {
                return new SequenceInterval(result);
            }

            var resultAction = new EditableSequenceInterval(result);
            if (this.skipAnimationComponent != null)
            {
                InsertSkippableActions(resultAction, startWilds.Count);
            }

            return new SequenceInterval(resultAction.ChildActions);
        }

        /// <summary>
        /// Builds the scatter-win plan. Item 0 holds the paylines and the wilds, and item 1 frames
        /// each scatter cell in yellow and animates it.
        /// </summary>
        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            var lineData = new AnimationLinesData();
            var animationDataItem = new AnimationLinesDataItem();

            foreach (Line line in winLines.Where(line => line.LineIndex != 0))
            {
                animationDataItem.LinesBatch.Add(this.lineModel.GetLine(line.LineIndex - 1));
            }

            // True when every win entry has LineIndex 0, meaning no payline paid. In that case the
            // start-spin sound is stopped explicitly before the animations.
            bool isNoLines = animationDataItem.LinesBatch.Count == 0;

            lineData.Add(animationDataItem);

            List<int> scatters = null;
            // Picks the first non-payline entry whose first cell, decoded as reel = index %
            // reelCount and row = index / reelCount, shows a scatter icon. Its cells become the
            // scatter positions.
            var scatterLine = winLines.FirstOrDefault(p => p.LineIndex == 0 && this.ScatterIcons.Contains(viewReels[p.IconsIndexes[0] % this.reelCount][p.IconsIndexes[0] / this.reelCount]));
            if (scatterLine != null && scatterLine.IconsIndexes != null)
            {
                scatters = scatterLine.IconsIndexes;
            }

            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();

            CollectWildsActions(viewReels, winLines, lineData[0].Wilds, startWilds, stopWilds, animationDataItem);

            // A new item is started so scatter frames are shown as a separate step after item 0.
            animationDataItem = new AnimationLinesDataItem();
            if (scatters != null)
            {
                foreach (int scatter in scatters)
                {
                    animationDataItem.LinesBatch.Add(new ColoringLine(Color.Yellow, this.lineModel.GetSymbolBoundLine(scatter).Line));

                    var currentReel = scatter % this.reelCount;
                    var currentLine = scatter / this.reelCount;
                    var currentIcon = viewReels[currentReel][currentLine];
                    animationDataItem.IconsBatch.Add(new IconIndex(currentReel, currentLine, currentIcon, true));
                }
            }

            lineData.Add(animationDataItem);

            var result = new List<AbstractIntervalAction>
                {
                    startWilds.ParallelIntervalWithId(StartWildsActionId)
                };
            if (isNoLines)
            {
                result.Add(ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));
            }

            result.Add(GetEnableBottomPanelAction());
            // The animation and sound run side by side and carry StartLineAnimationId, so callers
            // can locate this step.
            result.Add(
                new ParallelInterval(
                    StartLineAnimations(this.lineRenderer, lineData, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels),
                    StartLineSound(lineData, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels)
                )
            .WithId(StartLineAnimationId));
            result.Add(new ParallelInterval(stopWilds));
            result.Add(BuildStopAnticipatorAnimations(anticipatorConfig));

            // Returned as an EditableSequenceInterval without re-wrapping, so callers can still
            // change its steps.
            return new EditableSequenceInterval(result);
        }

        /// <summary>
        /// Builds the bonus-win plan. Item 0 holds the paylines and wilds, and item 1 frames in
        /// yellow every cell of any win entry that shows symbol 0.
        /// </summary>
        public override AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            var lineData = new AnimationLinesData();
            var animationDataItem = new AnimationLinesDataItem();
            // Cell indexes are gathered from every win entry, including LineIndex 0 entries, so
            // non-payline wins also get frames.
            var lineIndexes = new List<int>();

            foreach (Line line in winLines)
            {
                if (line.LineIndex != 0) animationDataItem.LinesBatch.Add(this.lineModel.GetLine(line.LineIndex - 1));
                lineIndexes.AddRange(line.IconsIndexes);
            }

            lineData.Add(animationDataItem);

            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();

            // Runs before the symbol test below, so cells overwritten by an expanded wild no
            // longer hold their earlier value.
            CollectWildsActions(viewReels, winLines, lineData[0].Wilds, startWilds, stopWilds, animationDataItem);
            
            animationDataItem = new AnimationLinesDataItem();
            
            foreach (var index in lineIndexes)
            {
                var reelNumber = index % this.reelCount;
                var lineNumberAtReel = index / this.reelCount;
                var symbolAtCurrentPosition = viewReels[reelNumber][lineNumberAtReel];
                if (symbolAtCurrentPosition == 0)
                {
                    animationDataItem.LinesBatch.Add(new ColoringLine(Color.Yellow, this.lineModel.GetSymbolBoundLine(index).Line));
                    animationDataItem.IconsBatch.Add(new IconIndex(reelNumber, lineNumberAtReel, symbolAtCurrentPosition, true));
                }
            }

            lineData.Add(animationDataItem);

            // Unlike the other plans, wilds are stopped before the line animations and sound
            // start.
            return new SequenceInterval(
                startWilds.ParallelIntervalWithId(StartWildsActionId),
                GetEnableBottomPanelAction(),
                new ParallelInterval(stopWilds),
                new ParallelInterval(
                    StartLineAnimations(this.lineRenderer, lineData, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels),
                    StartLineSound(lineData, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels)
                )
            );
        }

        /// <summary>
        /// Scans each reel for wild icons and records a start action, stop action and duration for
        /// every wild found. It writes expanded wilds into viewReels, adds the reel to wildsList
        /// and an animated icon to item. It then turns the start actions into rows that all end
        /// together.
        /// </summary>
        protected virtual void CollectWildsActions(List<List<int>> viewReels, List<Line> winLines, List<int> wildsList, List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds, AnimationLinesDataItem item)
        {
            var wildActivatorParameters = new List<System.Tuple<ReelActivatorParameters, IReelAnimationActivator, float, AbstractIntervalAction>>();
            for (var i = 0; i < viewReels.Count; i++)
            {
                var currentReelView = viewReels[i];
                foreach (var wildIcon in this.WildIcons)
                {
                    var currentIndex = currentReelView.IndexOf(wildIcon);
                    // The search continues only while ContainsReel accepts this reel for the win
                    // lines. Otherwise wilds on that reel are ignored.
                    while (currentIndex != -1 && ContainsReel(winLines, i))
                    {
                        var iconIndex = this.WildEnumerator.GetIconIndex(wildIcon, i, currentIndex, viewReels);
                        var iconPos = this.WildEnumerator.GetIconPosition(wildIcon, i, currentIndex, viewReels);
                        // A wild as tall as the reel overwrites every cell of that reel in the
                        // caller's list, so the reel reads as all wild from here on.
                        if (this.WildEnumerator.WildSize == currentReelView.Count)
                        {
                            for (var j = 0; j < currentReelView.Count; j++)
                            {
                                currentReelView[j] = wildIcon;
                            }
                        }

                        // The reel is added once per wild found, so a reel with two wild hits
                        // appears twice.
                        wildsList.Add(i);
                        var activatorParameters = new ReelActivatorParameters(i, iconPos, iconIndex, currentIndex);
                        wildActivatorParameters.Add(new System.Tuple<ReelActivatorParameters, IReelAnimationActivator, float, AbstractIntervalAction>(
                            activatorParameters,
                            this.wildActivator,
                            this.wildActivator.AnimationDuration(activatorParameters),
                            new FuncIntervalAction(() => { this.wildActivator.Start(activatorParameters); }, true)));
                        stopWilds.Add(new FuncIntervalAction(() => { this.wildActivator.Stop(activatorParameters); }, true));
                        item.IconsBatch.Add(new IconIndex(i, iconPos, iconIndex, true));
                        // The next search begins past the wild's span. For example, with reel
                        // height 3, WildSize 3 and position 0, nextPos is 3, so the search ends.
                        var nextPos = iconPos + WildEnumerator.WildSize;
                        currentIndex = nextPos < currentReelView.Count ? currentReelView.IndexOf(wildIcon, nextPos) : -1;
                    }
                }
            }

            if (wildActivatorParameters.Any())
            {
                // The longest wild animation sets how long the whole start phase lasts.
                var longestDuration = wildActivatorParameters.Max(a => a.Item3);
                InsertDisableBottomPanelActionsIfNeeded(startWilds);
                foreach (var activatorParams in wildActivatorParameters)
                {
                    AbstractIntervalAction row = new ParallelInterval(
                        activatorParams.Item4,
                        ActionPlans.Delay(activatorParams.Item3)
                    );
                    // Shorter animations are padded so every row ends together. With durations 1.2
                    // and 2.0, the 1.2 row starts its cycle animation when it finishes, then waits
                    // 0.8. The tolerance keeps equal float durations from getting padding.
                    var diff = longestDuration - activatorParams.Item3;
                    if (Math.Abs(diff) > 0.00001f)
                    {
                        var act = activatorParams;
                        row = new SeriesAction(row,
                            new FuncIntervalAction(() => { act.Item2.Start(new ReelActivatorParameters(act.Item1.ReelNumber, act.Item1.IconPosition, act.Item1.IconIndex, WildActivator.CycleAnimation)); }, true),
                            ActionPlans.Delay(diff));
                    }

                    startWilds.Add(row);
                }
                InsertEnableBottomPanelActionsIfNeeded(startWilds, longestDuration);
            }
        }

        /// <summary>
        /// Hook called before wild rows are added, for subclasses to put bottom-panel steps in
        /// startWilds. It does nothing here.
        /// </summary>
        protected virtual void InsertDisableBottomPanelActionsIfNeeded(List<AbstractIntervalAction> startWilds)
        {
            //Nothing to DO
        }

        /// <summary>
        /// Hook called after wild rows are added, with the longest wild duration. It does nothing
        /// here.
        /// </summary>
        protected virtual void InsertEnableBottomPanelActionsIfNeeded(List<AbstractIntervalAction> startWilds, float longestDuration)
        {
            //Nothing to DO
        }

        /// <summary>
        /// Adds the steps for showing all winning lines at once: draw item 0's lines, restart wild
        /// cycle animations, then blink. The blink is stretched to the wild cycle length when one
        /// is found.
        /// </summary>
        public override void ProcessWinningLinesAnimations(List<AbstractIntervalAction> actions, AbstractIntervalAction blinkAction, IReelsLinesObject renderer,
            AnimationLinesDataItem animationDataItem, string animation, float blinkDuration, int blinkIterations, List<int> wildIcons,
            IWildEnumerator wildEnumerator, List<List<int>> viewReels)
        {
            actions.Add(ActionPlans.Line.AddLinesToDraw(renderer, animationDataItem.LinesBatch));

            var longestDuration = 0f;
            if (animationDataItem.Wilds.Count > 0)
            {
                // Only the first wild icon in the batch is used to read the cycle duration, so all
                // wilds are assumed to share it.
                var iconInfo = (animationDataItem.IconsBatch.FindAll(p => wildIcons.Contains(p.DrawableIndex))).FirstOrDefault();
                if (iconInfo != null && wildActivator != null)
                {
                    longestDuration = wildActivator.AnimationDuration(new ReelActivatorParameters(iconInfo.Reel, iconInfo.Line, iconInfo.DrawableIndex, WildActivator.CycleAnimation));
                    // Deferred to run time: every icon on a reel listed in Wilds gets its cycle
                    // animation started.
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        foreach (var wld in animationDataItem.Wilds)
                        {
                            foreach (var iconIndex in animationDataItem.IconsBatch.FindAll(p => p.Reel == wld))
                            {
                                this.wildActivator.Start(new ReelActivatorParameters(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, WildActivator.CycleAnimation));
                            }
                        }
                    }, true));
                }
            }

            // A positive duration wraps the blink in TimedIntervalAction. Otherwise the blink runs
            // at its own length.
            actions.Add(longestDuration > 0f ? new TimedIntervalAction(blinkAction, longestDuration) : blinkAction);
        }

        /// <summary>
        /// Adds one show-blink-clear pass per item after item 0, so every line or scatter item is
        /// shown in turn. Non-wild icons play the "repeated" animation during their pass.
        /// </summary>
        public override void ProcessSingleLineAnimations(List<AbstractIntervalAction> actions, AbstractIntervalAction blinkAction, IReelsLinesObject renderer, AnimationLinesData animationData, string animation, float blinkDuration, int blinkIterations, List<int> wildIcons, IWildEnumerator wildEnumerator, List<List<int>> viewReels)
        {
            // Starts at 1 because item 0 holds all lines together and is handled by
            // ProcessWinningLinesAnimations.
            for (var i = 1; i < animationData.Count; ++i)
            {
                var longestDuration = 0f;
                foreach (var iconIndex in animationData[i].IconsBatch.Where(b => !this.WildIcons.Contains(b.DrawableIndex)))
                {
                    if (iconIndex.IsAnimated)
                    {
                        // Looks up the icon by drawable index at model slot 0 and keeps its
                        // animation duration when longer than any seen so far.
                        var icon = this.engine.IconModel.Icon(0, iconIndex.DrawableIndex);
                        AbstractAction iconAnimationAction;
                        if (icon != null && icon.Actions.TryGetValue(animation, out iconAnimationAction) && iconAnimationAction.DurationInMilliseconds > longestDuration)
                        {
                            longestDuration = iconAnimationAction.DurationInMilliseconds;
                        }

                        // When the item has wild reels, the wild cycle duration replaces the icon
                        // duration even if it is shorter.
                        var wildIcon = (animationData[i].IconsBatch.FindAll(p => wildIcons.Contains(p.DrawableIndex))).FirstOrDefault();
                        if (animationData[i].Wilds.Count > 0 && this.wildActivator != null && wildIcon != null)
                        {
                            longestDuration = wildActivator.AnimationDuration(new ReelActivatorParameters(wildIcon.Reel, wildIcon.Line, wildIcon.DrawableIndex, WildActivator.CycleAnimation));
                        }

                        actions.Add(ActionPlans.Line.StartAnimationOnIcon(this.engine, iconIndex.Reel, iconIndex.Line, "repeated"));
                    }
                    else if (this.wildActivator != null)
                    {
                        longestDuration = this.wildActivator.AnimationDuration(new ReelActivatorParameters(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, WildActivator.CycleAnimation));
                    }
                }

                actions.Add(ActionPlans.Line.AddLinesToDraw(renderer, animationData[i].LinesBatch));
                actions.Add(longestDuration > 0f ? new TimedIntervalAction(blinkAction, longestDuration) : blinkAction);
                // Stops the "repeated" animation on every non-wild icon in the item, then clears
                // the drawn lines before the next item.
                actions.AddRange(animationData[i].IconsBatch.Where(b => !this.WildIcons.Contains(b.DrawableIndex))
                                            .Select(ii => ActionPlans.Line.StopAnimationOnIcon(this.engine, ii.Reel, ii.Line, "repeated")));
                actions.Add(ActionPlans.Line.ClearLines(renderer));
            }
        }
        
        /// <summary>
        /// Adds win-sound steps that last as long as the matching all-lines blink: the wild cycle
        /// duration when wilds are present, otherwise the length of a blink built from
        /// blinkDuration and blinkIterations.
        /// </summary>
        public override void ProcessWinningLinesSound(List<AbstractIntervalAction> actions, AnimationLinesDataItem animationDataItem, float blinkDuration,
            int blinkIterations, IReelSoundModel sounds, List<int> wildIcons, IWildEnumerator wildEnumerator,
            List<List<int>> viewReels)
        {
            var longestDuration = 0f;
            if (animationDataItem.Wilds.Count > 0)
            {
                var info = (animationDataItem.IconsBatch
                                .FindAll(p => wildIcons.Contains(p.DrawableIndex)))
                                .FirstOrDefault();
                        
                if (info != null && this.wildActivator != null)
                {
                    longestDuration = wildActivator.AnimationDuration(new ReelActivatorParameters(info.Reel, info.Line, info.DrawableIndex, WildActivator.CycleAnimation));
                }
            }

            actions.Add(ActionPlans.Sounds.Play(sounds.GetWinSound()));
            // The blink is built only to read its duration, so no renderer is passed.
            actions.Add(ActionPlans.Delay(longestDuration > 0f ? longestDuration : ActionPlans.Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds));
            actions.Add(ActionPlans.Sounds.Stop(sounds.GetWinSound()));
        }


        /// <summary>
        /// Returns the real trigger or a zero-length empty step, so each plan has the same number
        /// of steps whichever setting is used.
        /// </summary>
        private AbstractIntervalAction GetEnableBottomPanelAction()
        {
            if (useEnableBpAction)
            {
                return BuildTriggerEnableBPAction();
            }
            else
            {
                return new EmptyIntervalAction(0);
            }
        }
    }
}
