/*
 * Holds a fixed two-way mapping between three hero ids and their game type names, looked up by
 * linear search.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor
{
    public class HeroGameTypeMap : IHeroGameTypeMap
    {
        private readonly List<MapItem> _itemMap = new List<MapItem>
        {
            new MapItem(7, "ShinySlotoCityHero"),
            new MapItem(8, "ShinyTvHero"),
            new MapItem(9, "ShinyCelebrationsHero"),
        };

        public string GetGameTypeByHero(int heroId)
        {
            // An id not in the list gives null.
            return _itemMap.Where(i => i.HeroId == heroId)
                           .Select(h => h.GameType)
                           .FirstOrDefault();
        }

        public int GetHeroByGameType(string gameType)
        {
            // The comparison is ordinal and case-sensitive; a type not in the list gives 0, which
            // the feature verificator rejects as a hero id of zero or below.
            return _itemMap.Where(i => string.Equals(i.GameType, gameType))
                           .Select(h => h.HeroId)
                           .FirstOrDefault();
        }

        private sealed class MapItem
        {
            public MapItem(int heroId, string gameType)
            {
                HeroId = heroId;
                GameType = gameType;
            }

            public int HeroId { get; }
            public string GameType { get; }
        }
    }
}
