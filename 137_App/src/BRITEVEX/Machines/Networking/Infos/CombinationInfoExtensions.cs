// Written from the program's callers (the machines' feature data builders): the filters of a spin's winning combinations, the
// win lines among them (a combination on a pay line; line 0 holds the wins off the pay lines, as scatters and jackpot
// positions) and the icons they hold.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Networking.Infos
{
    public static class CombinationInfoExtensions
    {
        public static IEnumerable<CombinationInfo> GetWinLines(this IEnumerable<CombinationInfo> combinations) =>
            combinations.Where(combination => combination.LineId > 0);

        /// <summary>The combinations holding an icon of one of the ids.</summary>
        public static IEnumerable<CombinationInfo> ByIconIds(this IEnumerable<CombinationInfo> combinations, params int[] iconIds) =>
            ByIconIds(combinations, (IEnumerable<int>)iconIds);

        public static IEnumerable<CombinationInfo> ByIconIds(this IEnumerable<CombinationInfo> combinations, IEnumerable<int> iconIds)
        {
            var wanted = new HashSet<int>(iconIds);
            return combinations.Where(combination => combination.Icons.Any(icon => wanted.Contains(icon.IconId)));
        }

        /// <summary>The combinations lying on the game field.</summary>
        public static IEnumerable<CombinationInfo> ByGameFields(this IEnumerable<CombinationInfo> combinations, int gameFieldIndex) =>
            combinations.Where(combination => combination.Icons.Any(icon => icon.GameFieldIndex == gameFieldIndex));

        /// <summary>The combinations holding an icon at the place given.</summary>
        public static IEnumerable<CombinationInfo> ByIconLocations(this IEnumerable<CombinationInfo> combinations, IIconLocation location) =>
            combinations.Where(combination => combination.Icons.Any(icon =>
                icon.GameFieldIndex == location.GameFieldIndex && icon.ReelIndex == location.ReelIndex && icon.LineIndex == location.LineIndex));

        /// <summary>The icons (each once) of the combinations that are of one of the ids.</summary>
        public static IEnumerable<ReelLinePositionIconInfo> GetIconsByIconIds(this IEnumerable<CombinationInfo> combinations, params int[] iconIds) =>
            GetIconsByIconIds(combinations, (IEnumerable<int>)iconIds);

        public static IEnumerable<ReelLinePositionIconInfo> GetIconsByIconIds(this IEnumerable<CombinationInfo> combinations, IEnumerable<int> iconIds) =>
            combinations.SelectMany(combination => combination.Icons).ByIconIds(iconIds).Distinct();

        /// <summary>The icons (each once) of the combinations that are among the icons given.</summary>
        public static IEnumerable<ReelLinePositionIconInfo> GetIconsByIcons(this IEnumerable<CombinationInfo> combinations, IEnumerable<ReelLinePositionIconInfo> icons)
        {
            var wanted = new HashSet<ReelLinePositionIconInfo>(icons);
            return combinations.SelectMany(combination => combination.Icons).Where(wanted.Contains).Distinct();
        }
    }
}
