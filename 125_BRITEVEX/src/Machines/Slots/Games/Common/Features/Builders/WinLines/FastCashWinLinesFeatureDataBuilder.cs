/*
 * Builds the win-line view data for a game where some winning symbols are cash icons, identified
 * by the drawable indices in IconIndexes. Lines with line index 0 are sorted by the drawable under
 * their first icon. Cash ones go into a separate yellow item kept in FastCashAnimationLinesData,
 * and the rest become special framed items. Lines with any other index become excluded framed
 * items. CustomCalculateModelDto fills that field before CreateWinLineDto reads it, and it returns
 * null when there are neither framed items nor cash icons.
 */
using System;
using System.Collections.Generic;
using ReelsEngine.BaseGame;
using ReelsEngine.Lines;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public class FastCashWinLinesFeatureDataBuilder : WinLinesDataBuilder
    {
        /// <summary>
        /// Drawable indices treated as cash icons; the constructor ensures there is at least one.
        /// </summary>
        protected readonly int[] IconIndexes;
        /// <summary>
        /// Per-spin state: written by CustomCalculateModelDto and read by CreateWinLineDto during
        /// the same call.
        /// </summary>
        protected AnimationLinesDataItem FastCashAnimationLinesData;

        public FastCashWinLinesFeatureDataBuilder(int[] iconIndexes)
        {
            // Null or empty input is refused with ArgumentException, since an empty list would
            // never match a cash icon.
            if (iconIndexes == null || iconIndexes.Length == 0)
                throw new ArgumentException("Parameter 'iconIndexes' can't be null or empty.");
            IconIndexes = iconIndexes;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            WinLineDto winLineDto = null;
            IWinLineData winLineData = featureContext;
            IViewReelsData viewReelsData = featureContext;
            // All three items are built from the same win lines and view reels, so each line ends
            // up in exactly one of the cash and framed groups.
            var animationAllLinesDataItem = CreateAnimationAllLinesDataItem(winLineData.GetCurrentWinLines(), viewReelsData.GetCurrentViewReels());
            FastCashAnimationLinesData = CreateFastCashAnimationLineDataItem(winLineData.GetCurrentWinLines(), viewReelsData.GetCurrentViewReels());
            var animationFramedLinesDataItems = CreateAnimationFramedLinesDataItems(winLineData.GetCurrentWinLines(), viewReelsData.GetCurrentViewReels());
            // The cash data item is never null here, so its icons decide whether it holds any cash
            // win.
            if (animationFramedLinesDataItems.Count > 0 || FastCashAnimationLinesData.IconsBatch.Count > 0)
            {
                // The line config depends on the free-spin state and on what IsIconBatch reports
                // for the all-lines icons.
                var context = new LineConfigContext(IsFreespinSlotState(), IsIconBatch(animationAllLinesDataItem.IconsBatch));
                var lineConfigInfo = LineConfigBuilderContainer.GetLineConfigInfoBuilder(context);
                winLineDto = CreateWinLineDto(animationAllLinesDataItem, animationFramedLinesDataItems,
                    featureContext, lineConfigInfo);
            }
            return winLineDto;
        }

        private AnimationLinesDataItem CreateFastCashAnimationLineDataItem(IReadOnlyList<Line> winLines, IReadOnlyList<IReadOnlyList<int>> viewReels)
        {
            var animationLinesDataItem = new AnimationLinesDataItem();
            // Only entries with line index 0 are considered here, and only their first icon is
            // tested.
            var actualLines = Array.FindAll(winLines.ToArrayOrSelf(), line => line.LineIndex == 0);
            for (var i = 0; i < actualLines.Length; i++)
            {
                // Positions are numbered row by row: with 5 reels, position 12 is reel 2, row 2.
                var iconReelIndex = actualLines[i].IconsIndexes[0] % viewReels.Count;
                var iconLineIndex = actualLines[i].IconsIndexes[0] / viewReels.Count;
                var iconDrawableIndex = viewReels[iconReelIndex][iconLineIndex];
                // A match adds a yellow line over that symbol's bound and adds the cell as an
                // icon. A line without a match adds nothing here and is framed instead by
                // CreateAnimationFramedLinesDataItems.
                if (DoArrayContainsSymbolWithIndex(IconIndexes, actualLines[i].IconsIndexes[0], viewReels))
                {
                    animationLinesDataItem.LinesBatch.Add(
                        new ColoringLine(
                            Color.Yellow,
                            LineModel.GetSymbolBoundLine(actualLines[i].IconsIndexes[0]).Line));
                    animationLinesDataItem.IconsBatch.Add(
                        new IconIndex(iconReelIndex, iconLineIndex, iconDrawableIndex, true));
                }
            }
            return animationLinesDataItem;
        }

        protected override List<AnimationLinesDataItem> 
            CreateAnimationFramedLinesDataItems(
                IReadOnlyList<Line> winLines, IReadOnlyList<IReadOnlyList<int>> viewReels)
        {
            var animationFramedLinesDataItems = 
                new List<AnimationLinesDataItem>();
            for (var i = 0; i < winLines.Count; i++)
            {
                if (winLines[i].LineIndex == 0)
                {
                    // Uses the same test as the cash item, inverted, so only non-cash entries with
                    // line index 0 become special items and cash lines are not framed twice.
                    if (!DoArrayContainsSymbolWithIndex(
                        IconIndexes, winLines[i].IconsIndexes[0], viewReels))
                    {
                        var animationFramedLine = MakeSpecialLineDataItem(
                            winLines[i], viewReels);
                        animationFramedLinesDataItems.Add(animationFramedLine);
                    }
                }
                else
                {
                    // Every line with any other index is framed as an excluded item, whatever its
                    // symbols.
                    var animationFramedLine = MakeExcludedLineDataItem(
                        winLines[i], viewReels);
                    animationFramedLinesDataItems.Add(animationFramedLine);
                }
            }
            return animationFramedLinesDataItems;
        }

        protected override WinLineDto CreateWinLineDto(
            AnimationLinesDataItem animationAllLinesDataItem,
            IReadOnlyList<AnimationLinesDataItem> animationLinesDataItems,
            IResponseFeatureContext featureContext,
            LineConfigInfo lineConfigInfo)
        {
            // Puts the cash item stored by CustomCalculateModelDto first, ahead of the usual
            // all-lines and framed items.
            return new FastCashWinLineDto(
                FastCashAnimationLinesData,
                animationAllLinesDataItem,
                animationLinesDataItems,
                string.Empty,
                lineConfigInfo,
                GetSoundModel());
        }

        /// <summary>
        /// Decodes the position into reel and row in the same way as the callers, then checks the
        /// drawable there against the array; with 3 and 7 listed and 7 in that cell, it returns
        /// true.
        /// </summary>
        private static bool DoArrayContainsSymbolWithIndex(int[] symbolsArray, int iconIndex, IReadOnlyList<IReadOnlyList<int>> viewReels)
        {
            var symbolsArrayLength = symbolsArray.Length;
            var iconReelIndex = iconIndex % viewReels.Count;
            var iconLineIndex = iconIndex / viewReels.Count;
            var currentIconIndex = viewReels[iconReelIndex][iconLineIndex];
            for (var i = 0; i < symbolsArrayLength; i++)
            {
                if (symbolsArray[i] == currentIconIndex)
                    return true;
            }
            return false;
        }
    }
}
