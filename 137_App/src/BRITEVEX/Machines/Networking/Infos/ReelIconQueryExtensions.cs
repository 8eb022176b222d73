// Written from the program's callers (the machines' feature builders, detectors and replacers), which query a response's icons
// and winning combinations with helpers no file holds: icons by position, icon id and game field; combinations by icon id and game
// field; a combination's win lines and the icons they hold. Declared in the namespace all of those callers sit in.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX
{
    public static class ReelIconQueryExtensions
    {
        public static IEnumerable<ReelLinePositionIconInfo> ByPositions(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] positions) =>
            icons.Where(icon => positions.Contains(icon.Position));

        public static IEnumerable<ReelLinePositionIconInfo> ByIconIds(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] iconIds) =>
            icons.Where(icon => iconIds.Contains(icon.IconId));

        public static IEnumerable<ReelLinePositionIconInfo> ByGameFields(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] gameFieldIndexes) =>
            icons.Where(icon => gameFieldIndexes.Contains(icon.GameFieldIndex));

        public static IEnumerable<ReelLinePositionIconInfo> ByPositions(this IEnumerable<ReelLinePositionIconInfo> icons, IEnumerable<int> positions) =>
            icons.ByPositions(positions.ToArray());

        public static IEnumerable<ReelLinePositionIconInfo> ByIconIds(this IEnumerable<ReelLinePositionIconInfo> icons, IEnumerable<int> iconIds) =>
            icons.ByIconIds(iconIds.ToArray());

        public static IEnumerable<ReelLinePositionIconInfo> ByGameFields(this IEnumerable<ReelLinePositionIconInfo> icons, IEnumerable<int> gameFieldIndexes) =>
            icons.ByGameFields(gameFieldIndexes.ToArray());

        /// <summary>The icons on the reels (one reel, or several as machine 477 asks).</summary>
        public static IEnumerable<ReelLinePositionIconInfo> ByReels(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] reelIndexes) =>
            icons.Where(icon => reelIndexes.Contains(icon.ReelIndex));

        public static IEnumerable<ReelLinePositionIconInfo> ByLines(this IEnumerable<ReelLinePositionIconInfo> icons, params int[] lineIndexes) =>
            icons.Where(icon => lineIndexes.Contains(icon.LineIndex));

        /// <summary>The combinations holding an icon of one of the ids.</summary>
        public static IEnumerable<CombinationInfo> ByIconIds(this IEnumerable<CombinationInfo> combinations, params int[] iconIds) =>
            combinations.Where(combination => combination.Icons.Any(icon => iconIds.Contains(icon.IconId)));

        /// <summary>The combinations on one of the game fields.</summary>
        public static IEnumerable<CombinationInfo> ByGameFields(this IEnumerable<CombinationInfo> combinations, params int[] gameFieldIndexes) =>
            combinations.Where(combination => combination.Icons.Any(icon => gameFieldIndexes.Contains(icon.GameFieldIndex)));

        /// <summary>The combinations holding an icon at the location.</summary>
        public static IEnumerable<CombinationInfo> ByIconLocations(this IEnumerable<CombinationInfo> combinations, IIconLocation location) =>
            combinations.Where(combination => combination.Icons.Any(icon => icon.ReelIndex == location.ReelIndex && icon.LineIndex == location.LineIndex));

        /// <summary>The winning combinations on real win lines (LineId above 0); a scatter win (LineId 0) is on no line, as
        /// the win line builder reads it. The caller (Cubs and Joeys' free spins) animates the icons of these lines.</summary>
        public static IEnumerable<CombinationInfo> GetWinLines(this IEnumerable<CombinationInfo> combinations) =>
            combinations.Where(combination => combination.LineId > 0);

        /// <summary>The icons of the combinations with one of the ids, each once.</summary>
        public static IEnumerable<ReelLinePositionIconInfo> GetIconsByIconIds(this IEnumerable<CombinationInfo> combinations, params int[] iconIds) =>
            combinations.SelectMany(combination => combination.Icons).Where(icon => iconIds.Contains(icon.IconId)).Distinct();

        /// <summary>The icons of the combinations that are among the given icons, each once.</summary>
        public static IEnumerable<ReelLinePositionIconInfo> GetIconsByIcons(this IEnumerable<CombinationInfo> combinations, IEnumerable<ReelLinePositionIconInfo> icons) =>
            combinations.SelectMany(combination => combination.Icons).Where(icons.Contains).Distinct();
    }
}
