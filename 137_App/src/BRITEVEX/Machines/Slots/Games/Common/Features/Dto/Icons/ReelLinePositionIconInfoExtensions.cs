// Written from the program's callers (the machines' feature data builders and icon replacers): the filters of a spin's icons by
// their place on the reel strips, their game field, reel, line and their icon id.
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public static class ReelLinePositionIconInfoExtensions
    {
        public static IEnumerable<ReelLinePositionIconInfo> ByPositions(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] positions) =>
            ByPositions(icons, (IEnumerable<int>)positions);

        public static IEnumerable<ReelLinePositionIconInfo> ByPositions(this IEnumerable<ReelLinePositionIconInfo> icons, IEnumerable<int> positions)
        {
            var wanted = new HashSet<int>(positions);
            return icons.Where(icon => wanted.Contains(icon.Position));
        }

        public static IEnumerable<ReelLinePositionIconInfo> ByGameFields(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] gameFieldIndexes) =>
            ByGameFields(icons, (IEnumerable<int>)gameFieldIndexes);

        public static IEnumerable<ReelLinePositionIconInfo> ByGameFields(this IEnumerable<ReelLinePositionIconInfo> icons, IEnumerable<int> gameFieldIndexes)
        {
            var wanted = new HashSet<int>(gameFieldIndexes);
            return icons.Where(icon => wanted.Contains(icon.GameFieldIndex));
        }

        public static IEnumerable<ReelLinePositionIconInfo> ByReels(this IEnumerable<ReelLinePositionIconInfo> icons, int reelIndex) =>
            icons.Where(icon => icon.ReelIndex == reelIndex);

        public static IEnumerable<ReelLinePositionIconInfo> ByLines(this IEnumerable<ReelLinePositionIconInfo> icons, int lineIndex) =>
            icons.Where(icon => icon.LineIndex == lineIndex);

        public static IEnumerable<ReelLinePositionIconInfo> ByIconIds(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] iconIds) =>
            ByIconIds(icons, (IEnumerable<int>)iconIds);

        public static IEnumerable<ReelLinePositionIconInfo> ByIconIds(this IEnumerable<ReelLinePositionIconInfo> icons, IEnumerable<int> iconIds)
        {
            var wanted = new HashSet<int>(iconIds);
            return icons.Where(icon => wanted.Contains(icon.IconId));
        }
    }
}
