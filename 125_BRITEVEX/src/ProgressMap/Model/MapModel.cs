/*
 * Wraps the current map DTO together with an optional cached earlier DTO and derives views from
 * them. Queries on the current DTO give the mode, the items grouped by group id and the READY
 * items. Comparisons against the cached DTO give the items whose level rose or fell, and the item
 * that was in PROGRESS before but no longer is. Without a cached DTO these comparisons return an
 * empty array or null. Empty is a shared sentinel recognized by reference.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using BRITEVEX.ProgressMap.Dto;

namespace BRITEVEX.ProgressMap.Model
{
    public class MapModel
    {
        /// <summary>
        /// Empty has no cached DTO, so AfterMiniGame is false and every comparison query on it
        /// returns empty or null.
        /// </summary>
        public static readonly MapModel Empty = new MapModel(MapDto.Empty, null);

        private MapMode _mapMode;
        private MapActionDto[] _actions;
        private MapDto _dto;
        private MapDto _cachedDto;

        public MapModel(MapDto dto, MapDto cachedDto)
        {
            _dto = dto;
            _cachedDto = cachedDto;
        }

        /// <summary>
        /// Reference equality: a model newly built from MapDto.Empty is not IsEmpty.
        /// </summary>
        public bool IsEmpty => ReferenceEquals(this, Empty);
        public MapDto CachedDto => _cachedDto;
        public MapActionDto[] Actions => _dto.actions;
        public MapItemDto[] All => _dto.items;
        /// <summary>
        /// True when the cached earlier state contained a mini game.
        /// </summary>
        public bool AfterMiniGame => _cachedDto != null && _cachedDto.miniGame != null;
        public MapMiniGameDto MiniGame=>_dto.miniGame;

        public MapItemDto[] WithIncreasedLevel => GetItemsWithIncreaseLevel(_dto, _cachedDto);
        public MapItemDto[] WithDecreasedLevel => GetItemsWithDecreaseLevel(_dto, _cachedDto);

        public MapItemDto JustFinished => GetJustFinished(_dto, _cachedDto);

        public MapMode MapMode
        {
            get
            {
                // Any item in PROGRESS gives Collection; otherwise Selection, which includes the
                // case of no items.
                bool inProgress=_dto.items.Any(i => i.status == "PROGRESS");
                return inProgress ? MapMode.Collection : MapMode.Selection;
            }
        }

        /// <summary>
        /// A new dictionary is built on each get. Within a group, items are keyed by type, so a
        /// later item with the same group and type replaces an earlier one; two items of group 1
        /// and type A give one entry holding the second.
        /// </summary>
        public Dictionary<int, GroupStateModel> Groups
        {
            get
            {
                Dictionary<int, GroupStateModel> dictionary=new Dictionary<int, GroupStateModel>();

                foreach (MapItemDto item in _dto.items)
                {
                    if (!dictionary.ContainsKey(item.groupId))
                        dictionary[item.groupId] = new GroupStateModel(new Dictionary<string, MapItemDto>());
                    dictionary[item.groupId].Items[item.type] = item;
                }
                return dictionary;
            }
        }

        public List<MapItemDto> Selectable
        {
            get
            {
                return _dto.items.Where(p => p.status == "READY").ToList();
            }
        }

        /// <summary>
        /// Items are matched by id, groupId and type. Items with no cached match are skipped, and a
        /// level going from 2 cached to 3 current is included.
        /// </summary>
        private static MapItemDto[] GetItemsWithIncreaseLevel(MapDto currentMapDto, MapDto cachedDto)
        {
            if (cachedDto != null)
            {
                List<MapItemDto> progressItems = new List<MapItemDto>();
                foreach (MapItemDto item in currentMapDto.items)
                {
                    MapItemDto cachedItem =
                        cachedDto.items.FirstOrDefault(
                            t => t.id == item.id && t.groupId == item.groupId && t.type == item.type);
                    if (cachedItem != null && item.level > cachedItem.level)
                        progressItems.Add(item);
                }
                return progressItems.ToArray();
            }

            return Array<MapItemDto>.Empty;
        }

        /// <summary>
        /// Same matching as above, keeping items whose level dropped, such as cached 3 and current
        /// 2; new items are skipped.
        /// </summary>
        private static MapItemDto[] GetItemsWithDecreaseLevel(MapDto currentMapDto, MapDto cachedDto)
        {
            if (cachedDto != null)
            {
                List<MapItemDto> progressItems = new List<MapItemDto>();
                foreach (MapItemDto item in currentMapDto.items)
                {
                    MapItemDto cachedItem =
                        cachedDto.items.FirstOrDefault(
                            t => t.id == item.id && t.groupId == item.groupId && t.type == item.type);
                    if (cachedItem != null && item.level < cachedItem.level)
                        progressItems.Add(item);
                }
                return progressItems.ToArray();
            }

            return Array<MapItemDto>.Empty;
        }

        /// <summary>
        /// Returns the old item that was in PROGRESS, with its earlier level and status, once no
        /// current item is in PROGRESS. It returns null without a cache, while something is still
        /// in progress, or when nothing was in progress before.
        /// </summary>
        private static MapItemDto GetJustFinished(MapDto dto, MapDto oldDto)
        {
            if (oldDto != null)
            {
                bool DidNotInProgress = dto.items.All(i => i.status != "PROGRESS");
                if (DidNotInProgress)
                {
                    return oldDto.items.FirstOrDefault(p => p.status == "PROGRESS");
                }
            }
            return null;
        }
    }
}
