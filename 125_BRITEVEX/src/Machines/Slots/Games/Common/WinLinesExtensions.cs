/*
 * Icon and line queries over a spin's win lines. HasScatterLine is true when some scatter win line
 * has all of its icon positions covered by icons whose id is in the scatter list.
 * GetIconsFromWinLine picks the icons whose position appears in a line's index list.
 * GetUniqueIconsInWinLines merges those picks over all lines without repeats.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common {
    public static class WinLinesExtensions {
        public static bool HasScatterLine(this IReadOnlyList<Line> winLines, IReadOnlyList<ReelLinePositionIconInfo> icons, IReadOnlyList<int> scatterIndexes) {
            var scatterWinLines = winLines.Where(p => p.IsScatter);
            var scatterIcons = icons.Where(info => scatterIndexes.Contains(info.IconId));
            // Example: a scatter line over positions 2 and 7 counts only if scatter icons sit at
            // both; a line with no positions counts, since All over nothing is true.
            return scatterWinLines.Any(HasScatterIcons(scatterIcons));
        }

        private static System.Func<Line, bool> HasScatterIcons(IEnumerable<ReelLinePositionIconInfo> scatterIcons) {
            return line => line.IconsIndexes.All(HasScatterIconsPositions(scatterIcons));
        }

        private static System.Func<int, bool> HasScatterIconsPositions(IEnumerable<ReelLinePositionIconInfo> scatterIcons) {
            return iconPosition => scatterIcons.Any(info => info.Position == iconPosition);
        }

        public static ReelLinePositionIconInfo[] GetUniqueIconsInWinLines(this IReadOnlyList<Line> winLines, IReadOnlyList<ReelLinePositionIconInfo> icons) {
            // Repeats are judged by the icon type's own equality, and the array order follows the
            // set rather than the lines.
            var uniqueIconsSet = new HashSet<ReelLinePositionIconInfo>();
            foreach (var winLine in winLines) {
                uniqueIconsSet.UnionWith(GetIconsFromWinLine(winLine, icons));
            }
            return uniqueIconsSet.ToArray();
        }

        public static ReelLinePositionIconInfo[] GetIconsFromWinLine(this Line winLine, IReadOnlyList<ReelLinePositionIconInfo> icons) {
            return icons.Where(i => winLine.IconsIndexes.Contains(i.Position)).ToArray();
        }
    }
}
