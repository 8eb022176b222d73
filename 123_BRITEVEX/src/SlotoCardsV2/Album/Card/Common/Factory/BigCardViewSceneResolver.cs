/*
 * Maps a card type to the scene index used when building a big card view, with scene 0 as the
 * fallback for any type outside the table.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory
{
    internal static class BigCardViewSceneResolver
    {
        private static readonly Dictionary<SlotoCardType, int> CardTypeToSceneMap = new Dictionary<SlotoCardType, int>()
        {
            { SlotoCardType.Regular, 0 },
            { SlotoCardType.Puzzle, 1 },
            { SlotoCardType.Frame, 2 },
        };

        public static int GetSceneForCardType(SlotoCardType type, CardViewVersion viewVersion)
        {
            // A type absent from the table, for example Slotomizer or PuzzlePiece, gets scene 0,
            // the same scene as Regular.
            return CardTypeToSceneMap.TryGetValue(type, out var scene) ? scene : 0;
        }
    }
}
