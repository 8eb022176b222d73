/*
 * Searches the visible reels for the largest rectangle that shows one icon and lies wholly on win
 * lines. Wild-only stacks are reported as the icon of the best win line. The first match is
 * returned with its neighbouring matching icons, and no match gives an empty description.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Slots.Games.Common.SuperStacks
{
    public class SuperStackDetector : BaseStackDetector
    {
        public SuperStackDetector(Size minStackSize, Size reelAreaSize, List<int> wildIconIds) : base(minStackSize, reelAreaSize, wildIconIds)
        {
            MinStackSize = minStackSize;
            ReelAreaSize = reelAreaSize;
            WildIconIds = wildIconIds;
        }

        /// <summary>
        /// No win lines means no stack can qualify, so the search is skipped.
        /// </summary>
        public SuperStackDescription GetSuperStack(List<List<int>> viewReels, List<Line> winLines)
        {
            if (winLines.Count == 0)
                return new SuperStackDescription();

            var entireList = ConvertViewReelsToPlainList(viewReels);

            WinLinesIconCollection = winLines
                .SelectMany(p => p.IconsIndexes)
                .Distinct().ToList();

            // Widths are tried from widest to narrowest, then heights from tallest to shortest,
            // and offsets from left to right and top to bottom. In a 5x3 area with a 2x2 minimum,
            // 5x3 at (0,0) comes first, then 5x2 at (0,0) and (0,1), then 4x3, and so on. The
            // first hit is therefore the widest, then tallest, candidate.
            for (var xSize = ReelAreaSize.Width; xSize >= MinStackSize.Width; xSize--)
                for (var ySize = ReelAreaSize.Height; ySize >= MinStackSize.Height; ySize--)
                {
                    var xPotentialShift = ReelAreaSize.Width - xSize;
                    var yPotentialShift = ReelAreaSize.Height - ySize;

                    for (var xOffset = 0; xOffset <= xPotentialShift; xOffset++)
                        for (var yOffset = 0; yOffset <= yPotentialShift; yOffset++)
                        {
                            var tempIconList = SelectIconSubgroup(entireList, new Point(xOffset, yOffset), new Size(xSize, ySize));

                            var tempIconId = GetSuperStackIconId(tempIconList);

                            // Needs a single resolved icon and every cell on a win line.
                            if (tempIconId != EmptyIconId && WinLinesContainStackIcons(tempIconList))
                            {
                                // A stack that resolved to a wild is relabelled with the best win
                                // line's non-wild icon.
                                if (IsWild(tempIconId))
                                    tempIconId = GetIconIdForStackedWild(winLines, entireList);

                                var superStackDescription = new SuperStackDescription
                                {
                                    Position = new Point(xOffset, yOffset),
                                    Size = new Size(xSize, ySize),
                                    IconId = tempIconId
                                };

                                superStackDescription.StackIcons.AddRange(tempIconList);

                                superStackDescription.AdditionalIcons.AddRange(GetAdditionalStackItems(entireList, superStackDescription));

                                return superStackDescription;
                            }
                        }
                }

            return new SuperStackDescription();
        }
    }
}
