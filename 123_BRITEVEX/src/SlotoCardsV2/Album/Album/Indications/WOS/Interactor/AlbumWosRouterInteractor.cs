/*
 * Supplies the router with the current album and collection ids, whether the album is archived,
 * and the shiny counterpart of the album. IsArchive reads the album's state from the known albums
 * in storage. GetShinyAlbumInfo checks the feature flag, loads shiny data, and builds a map from
 * regular to shiny card ids for the current album.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Command;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.API.Wos;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Interactor
{
    public class AlbumWosRouterInteractor : IAlbumWosRouterInteractor
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly ICollectionInfo _collectionInfo;
        private readonly ILoadShinyInfoCommand _loadShinyInfoCommand;
        private readonly IGalleryContext _galleryContext;
        private readonly IAlbumsStorage _albumsStorage;


        public AlbumWosRouterInteractor(IFeatureProvider featureProvider, ICollectionInfo collectionInfo,
            ILoadShinyInfoCommand loadShinyInfoCommand, IGalleryContext galleryContext, IAlbumsStorage albumsStorage)
        {
            _featureProvider = featureProvider;
            _collectionInfo = collectionInfo;
            _loadShinyInfoCommand = loadShinyInfoCommand;
            _galleryContext = galleryContext;
            _albumsStorage = albumsStorage;
        }
        
        public int AlbumId => _collectionInfo.AlbumId;
        public int CollectionId => _collectionInfo.CollectionId;

        /// <summary>
        /// True only when a known album with the current AlbumId exists and its state is Closed. A
        /// missing album gives null, which does not equal Closed, so the result is false. If
        /// several albums share the id, only the first is checked.
        /// </summary>
        public bool IsArchive =>
            _albumsStorage.KnownAlbums.FirstOrDefault(a => a.Id == _collectionInfo.AlbumId)?.State ==
            AlbumInfoState.Closed;

        /// <summary>
        /// Returns null in three cases: the ShinyChallenge feature is disabled, the load command
        /// returns null, or no shiny entry is keyed by the current regular album id.
        /// </summary>
        public async Task<WosShinyAlbumInfo> GetShinyAlbumInfo()
        {
            if (!_featureProvider.IsFeatureIdEnabled(global::BRITEVEX.Segmentation.API.GameFeatureString.ShinyChallenge))
            {
                return null;
            }
            var shinyInfo = await _loadShinyInfoCommand.Execute();
            if (shinyInfo == null)
            {
                return null;
            }

            if (shinyInfo.AlbumsInfo.TryGetByRegularId(AlbumId, out var shinyAlbumInfo))
            {
                // Keys are regular card ids and values are shiny card ids. ToDictionary throws
                // ArgumentException if two entries share a regular card id.
                var pairOfCards = shinyAlbumInfo.ShinyCardsMap.RegularMap.Values.ToDictionary(v => v.RegularCardId, v => v.ShinyCardId);
                return new WosShinyAlbumInfo(shinyAlbumInfo.RegularAlbumId, shinyAlbumInfo.ShinyAlbumId, pairOfCards);
            }

            return null;
        }
    }
}
