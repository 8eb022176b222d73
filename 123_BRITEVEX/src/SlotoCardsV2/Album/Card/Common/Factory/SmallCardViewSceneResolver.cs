/*
 * Maps a card type and view version to the scene index of a small card view, using one table for
 * the new version and another for every other version.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory
{
    internal static class SmallCardViewSceneResolver
    {
        private static readonly Dictionary<SlotoCardType, int> CardTypeToSceneMap = new Dictionary<SlotoCardType, int>()
        {
            {SlotoCardType.Regular, 0},
            {SlotoCardType.Puzzle, 1},
            {SlotoCardType.Frame, 2},
            {SlotoCardType.Slotomizer, 0}
        };

        /// <summary>
        /// The old table shifts every scene by three, and Slotomizer shares Regular's scene in both
        /// tables (0 new, 3 old).
        /// </summary>
        private static readonly Dictionary<SlotoCardType, int> OldCardTypeToSceneMap = new Dictionary<SlotoCardType, int>()
        {
            { SlotoCardType.Regular, 3 },
            { SlotoCardType.Puzzle, 4 },
            { SlotoCardType.Frame, 5 },
            { SlotoCardType.Slotomizer, 3 }
        };

        public static int GetSceneForCardType(SlotoCardType type, CardViewVersion viewVersion)
        {
            Dictionary<SlotoCardType, int> mapToUse = viewVersion == CardViewVersion.New ?
                CardTypeToSceneMap : OldCardTypeToSceneMap;
            // An unmapped type such as PuzzlePiece returns 0 even for the old version, which is
            // the new table's Regular scene.
            return mapToUse.TryGetValue(type, out var scene) ? scene : 0;
        }
    }
}
