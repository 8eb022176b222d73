/*
 * Builds win-line view data for ways-style wins, where each win line is a set of cell positions.
 * The all-lines item frames the union of all lines' cells, and each framed item covers one line
 * with frames and icon animations. When asked, a line's colour comes from its first non-wild icon.
 */
using System.Collections.Generic;
using ReelsEngine.BaseGame;
using ReelsEngine.Lines;
using Monosyne;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public class WaysWinLinesFeatureDataBuilder : WinLinesDataBuilder
    {
        protected override AnimationLinesDataItem CreateAnimationAllLinesDataItem(
            IReadOnlyList<Line> winLines, IReadOnlyList<IReadOnlyList<int>> viewReels)
        {
            var animationLinesDataItem = new AnimationLinesDataItem();
            // Union of positions in first-seen order: lines {0,5,10} and {0,6,10} give {0,5,10,6},
            // so a shared cell is framed once.
            var iconsIndexes = new List<int>();
            for (var i = 0; i < winLines.Count; i++)
            {
                foreach (var icon in winLines[i].IconsIndexes)
                    if (!iconsIndexes.Contains(icon))
                        iconsIndexes.Add(icon);
            }
            AddAdditionalIconsBatches(animationLinesDataItem, iconsIndexes, viewReels);
            AddIconsFrames(animationLinesDataItem, iconsIndexes, viewReels, null, false);
            return animationLinesDataItem;
        }
        
        protected override List<AnimationLinesDataItem> 
            CreateAnimationFramedLinesDataItems(
                IReadOnlyList<Line> winLines, IReadOnlyList<IReadOnlyList<int>> viewReels)
        {
            var animationFramedLinesDataItems = new List<AnimationLinesDataItem>();
            for (var i = 0; i < winLines.Count; i++)
            {
                var animationLinesDataItem = new AnimationLinesDataItem();
                // One item per win line with no merging, so a shared cell appears in every line
                // that uses it.
                AddIconsFrames(animationLinesDataItem, winLines[i].IconsIndexes, viewReels, null, true);
                AddIconsAnimations(animationLinesDataItem, winLines[i].IconsIndexes, viewReels, null);
                animationFramedLinesDataItems.Add(animationLinesDataItem);
            }
            return animationFramedLinesDataItems;
        }

        protected override ColoringLine CreateColoringLine(
            IReadOnlyList<int> icons, int currentIconPositionIndex, int currentIconDrawId,
            IReadOnlyList<IReadOnlyList<int>> viewReels, bool useColorOfFirstIcon = true)
        {
            // Starts from the current icon's colour; that colour is kept if the flag is false or
            // every icon in the line is wild.
            var boundColor = NoWinLinesUtils.GetBoundColor(currentIconDrawId, LineModel);
            for (var i = 0; useColorOfFirstIcon && i < icons.Count; i++)
            {
                // Decodes by ReelConfig.ReelCount; with 5 reels, position 7 is reel 2, row 1.
                var iconReelIndex = icons[i] % ReelEngine.ReelConfig.ReelCount;
                var iconLineIndex = icons[i] / ReelEngine.ReelConfig.ReelCount;
                var iconDrawableIndex = viewReels[iconReelIndex][iconLineIndex];
                if (!SlotParams.WildIcons.Contains(iconDrawableIndex))
                {
                    boundColor = NoWinLinesUtils.GetBoundColor(iconDrawableIndex, LineModel);
                    break;
                }
            }
            // Only the colour comes from the scan; the line drawn is the bound of the current
            // icon's position.
            return new ColoringLine(boundColor, LineModel.GetSymbolBoundLine(icons[currentIconPositionIndex]).Line);
        }
    }
}
