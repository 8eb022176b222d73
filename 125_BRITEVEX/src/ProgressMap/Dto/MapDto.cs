/*
 * Holds map state as received: actions, items and an optional mini game. Empty has empty arrays
 * and no mini game, so item queries on it return nothing.
 */
using Core.Utils;

namespace BRITEVEX.ProgressMap.Dto
{
    public class MapDto 
    {
        public static readonly MapDto Empty=new MapDto
        {
            actions = Array<MapActionDto>.Empty,
            items = Array<MapItemDto>.Empty,
        };

        public MapActionDto[] actions;
        public MapItemDto[] items;
        public MapMiniGameDto miniGame;
    }
}
