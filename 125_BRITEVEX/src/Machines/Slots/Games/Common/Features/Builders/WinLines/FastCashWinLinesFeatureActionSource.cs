/*
 * Extends the default win-line animation sets for a variant whose view data carries an extra item
 * for cash icons. It registers a named set that animates only the cash item, wraps the general
 * all-lines animation in the win sound, and puts the cash item at the head of the repeating
 * per-line cycle. The cash-specific methods cast the current view data to FastCashWinLineDto and
 * throw InvalidCastException for any other type.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame;
using static ReelsEngine.BaseGame.ActionPlans;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public class FastCashWinLinesFeatureActionSource : DefaultWinLinesFeatureActionSource
    {
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            var animationGrid = base.FillAnimationSets();
            // Dictionary.Add throws ArgumentException if the base sets already use this name.
            animationGrid.Add("FastCash win line animation Set", FastCashWinLineAnimationFunc);
            return animationGrid;
        }

        protected override AbstractIntervalAction GeneralWinLinesAnimationFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var currentFeatureModelDto = (WinLineDto) featureBuilderViewInfo.CurrentFeatureViewDto;
                // The win sound starts before and stops after the all-lines animation, so it plays
                // for exactly that span.
                return new SeriesAction(
                    global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(currentFeatureModelDto.ReelSoundModel.GetWinSound()),
                    AllWinLinesAnimationFunc(featureBuilderViewInfo, featureContext),
                    global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(currentFeatureModelDto.ReelSoundModel.GetWinSound()));
        }

        protected override AbstractIntervalAction RepeatedPerWinLineSilentAnimationFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var currentFeatureModelDto = (WinLineDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var animationList = new List<AbstractIntervalAction>();
            var winLineDto = (FastCashWinLineDto) currentFeatureModelDto;
            // The cycle runs the cash icons, then all lines together, then each framed line in
            // order; any empty part is left out.
            if (winLineDto.FastCashAnimationLineData.LinesBatch.Count != 0)
                animationList.Add(GetFramedWinLinesAnimation(currentFeatureModelDto, winLineDto.FastCashAnimationLineData, false, true, true));
            if (currentFeatureModelDto.AnimationAllLinesDataItem.LinesBatch.Count != 0)
                animationList.Add(AllWinLinesAnimationFunc(featureBuilderViewInfo, featureContext));
            for (var i = 0; i < currentFeatureModelDto.AnimationFramedLinesDataItems.Count; i++)
            {
                var animationFramedLinesDataItem = currentFeatureModelDto.AnimationFramedLinesDataItems[i];
                animationList.Add(GetFramedWinLinesAnimation(currentFeatureModelDto, animationFramedLinesDataItem, false, true, true));
            }
            // An empty cycle gives an empty action instead of a repeat with nothing inside.
            if (animationList.Count == 0)
                return new EmptyIntervalAction();
            return new RepeatInterval(new SeriesAction(animationList));
        }

        private AbstractIntervalAction FastCashWinLineAnimationFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var winLineDto = (FastCashWinLineDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            // Same cash item as in the silent cycle, but the first flag is true instead of false.
            return GetFramedWinLinesAnimation(winLineDto, winLineDto.FastCashAnimationLineData, true, true, true);
        }
    }
}
