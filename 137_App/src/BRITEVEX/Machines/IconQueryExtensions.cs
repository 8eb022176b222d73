// Written from the program's callers: the machines' queries over a response's icons and combinations (ByGameFields,
// ByIconIds, ByReels, ByLines, GetIconsByIconIds), which no file holds; they stand in BRITEVEX.Machines, the namespace
// all their callers are in. A combination belongs to a game field when its icons do.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines
{
    public static class IconQueryExtensions
    {
        public static IEnumerable<T> ByGameFields<T>(this IEnumerable<T> icons, params int[] gameFieldIndexes) where T : IIconLocation =>
            icons.Where(icon => gameFieldIndexes.Contains(icon.GameFieldIndex));

        public static IEnumerable<T> ByGameFields<T>(this IEnumerable<T> icons, IEnumerable<int> gameFieldIndexes) where T : IIconLocation =>
            icons.ByGameFields(gameFieldIndexes.ToArray());

        public static IEnumerable<CombinationInfo> ByGameFields(this IEnumerable<CombinationInfo> combinations, params int[] gameFieldIndexes) =>
            combinations.Where(combination => combination.Icons.Any(icon => gameFieldIndexes.Contains(icon.GameFieldIndex)));

        public static IEnumerable<T> ByReels<T>(this IEnumerable<T> icons, params int[] reelIndexes) where T : IIconLocation =>
            icons.Where(icon => reelIndexes.Contains(icon.ReelIndex));

        public static IEnumerable<T> ByLines<T>(this IEnumerable<T> icons, params int[] lineIndexes) where T : IIconLocation =>
            icons.Where(icon => lineIndexes.Contains(icon.LineIndex));

        public static IEnumerable<ReelLinePositionIconInfo> ByIconIds(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] iconIds) =>
            icons.Where(icon => iconIds.Contains(icon.IconId));

        public static IEnumerable<ReelLinePositionIconInfo> ByIconIds(this IEnumerable<ReelLinePositionIconInfo> icons, IEnumerable<int> iconIds) =>
            icons.ByIconIds(iconIds.ToArray());

        public static IEnumerable<ReelLinePositionIconInfo> GetIconsByIconIds(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] iconIds) =>
            icons.ByIconIds(iconIds);

        public static IEnumerable<ReelLinePositionIconInfo> GetIconsByIconIds(this IEnumerable<ReelLinePositionIconInfo> icons, IEnumerable<int> iconIds) =>
            icons.ByIconIds(iconIds.ToArray());
    }
}
