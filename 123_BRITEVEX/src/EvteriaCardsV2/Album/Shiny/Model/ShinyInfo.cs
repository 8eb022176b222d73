/*
 * Immutable model of shiny info: a top-level map of albums, where each album carries maps of its
 * cards and sets, and each entry links a regular id to a shiny id. ShinyMap indexes one list
 * twice, by regular id and by shiny id, so callers can look an entry up from either side. The
 * three subclasses only fix the entry type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Model
{
    public class ShinyInfo
    {
        public ShinyAlbumsMap AlbumsInfo { get; }

        public ShinyInfo(ShinyAlbumsMap albumsInfo)
        {
            AlbumsInfo = albumsInfo;
        }
    }

    public class ShinyAlbumInfo
    {
        public int RegularAlbumId { get; }
        public int ShinyAlbumId { get; }
        public ShinyCardsMap ShinyCardsMap { get; }
        public ShinySetsMap ShinySetsMap { get; }
        
        public ShinyAlbumInfo(int regularAlbumId, int shinyAlbumId, ShinyCardsMap cardsMap, ShinySetsMap setsMap)
        {
            RegularAlbumId = regularAlbumId;
            ShinyAlbumId = shinyAlbumId;
            ShinyCardsMap = cardsMap;
            ShinySetsMap = setsMap;
        }
    }

    public class ShinySetInfo
    {
        public int RegularSetId { get; }
        public int ShinySetId { get; }
        public int ChapterId { get; }
        public ShinySetActivityState State { get; }

        public ShinySetInfo(int regularSetId, int shinySetId, int chapterId, ShinySetActivityState activityState)
        {
            RegularSetId = regularSetId;
            ShinySetId = shinySetId;
            ChapterId = chapterId;
            State = activityState;
        }
    }

    public class ShinyCardInfo
    {
        public int RegularCardId { get; }
        public int ShinyCardId { get; }
        public ShinyCardActivityState State { get; }
        
        public ShinyCardInfo(int regularCardId, int shinyCardId, ShinyCardActivityState activityState)
        {
            RegularCardId = regularCardId;
            ShinyCardId = shinyCardId;
            State = activityState;
        }
    }

    /// <summary>
    /// Holds two dictionaries over the same entries; both are built once in the constructor and
    /// never changed afterwards through this class.
    /// </summary>
    public class ShinyMap<TData>
    {
        private readonly Dictionary<int, TData> _regularMap;
        private readonly Dictionary<int, TData> _shinyMap;

        public ShinyMap(ICollection<TData> infos, Func<TData, int> regularKeySelector, Func<TData, int> shinyKeySelector)
        {
            // A null collection gives empty maps, so lookups return false rather than throw.
            // ToDictionary throws if two entries share a key, so regular ids must be unique within
            // one map.
            _regularMap = infos?.ToDictionary(regularKeySelector, c => c) ?? new Dictionary<int, TData>();
            // Shiny ids must be unique too; for example, entries (regular 1, shiny 5) and (regular
            // 2, shiny 5) make this line throw even though the regular map built fine.
            _shinyMap = infos?.ToDictionary(shinyKeySelector, c => c) ?? new Dictionary<int, TData>();
        }
        
        public IReadOnlyDictionary<int,TData> RegularMap => _regularMap;
        /// <summary>
        /// Read-only views over the live dictionaries, keyed here by shiny id and above by regular
        /// id.
        /// </summary>
        public IReadOnlyDictionary<int,TData> Shiny => _shinyMap;

        /// <summary>
        /// Returns false and sets info to its default when the id is absent.
        /// </summary>
        public bool TryGetByRegularId(int regularId, out TData info)
        {
            return _regularMap.TryGetValue(regularId, out info);
        }
        
        public bool TryGetByShinyId(int shinyId, out TData info)
        {
            return _shinyMap.TryGetValue(shinyId, out info);
        }

        public bool ContainsShiny(int shinyId)
        {
            return _shinyMap.ContainsKey(shinyId);
        }
        
        public bool ContainsRegular(int regularId)
        {
            return _regularMap.ContainsKey(regularId);
        }
    }

    public class ShinyCardsMap : ShinyMap<ShinyCardInfo>
    {
        public ShinyCardsMap(ICollection<ShinyCardInfo> infos, Func<ShinyCardInfo, int> regularKeySelector,
            Func<ShinyCardInfo, int> shinyKeySelector) : base(infos, regularKeySelector, shinyKeySelector)
        {
        }
    }

    public class ShinyAlbumsMap : ShinyMap<ShinyAlbumInfo>
    {
        public ShinyAlbumsMap(ICollection<ShinyAlbumInfo> infos, Func<ShinyAlbumInfo, int> regularKeySelector,
            Func<ShinyAlbumInfo, int> shinyKeySelector) : base(infos, regularKeySelector, shinyKeySelector)
        {
        }
    }

    public class ShinySetsMap : ShinyMap<ShinySetInfo>
    {
        public ShinySetsMap(ICollection<ShinySetInfo> infos, Func<ShinySetInfo, int> regularKeySelector,
            Func<ShinySetInfo, int> shinyKeySelector) : base(infos, regularKeySelector, shinyKeySelector)
        {
        }
    }
}
