/*
 * Serves the card-info gift flow with the collection's current iteration and a way to reload an
 * album for a given iteration. The reload passes the gallery context's aggregated-state flag, and
 * in the card-info container that context is the GalleryContext built by CardInfoBuilder.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.Interactor {
    class CardInfoSendGiftInteractor : ICardInfoSendGiftInteractor {
        private readonly ILoadAlbumCommand _loadAlbumCommand;
        private readonly ICollectionInfo _collectionInfo;
        private readonly IGalleryContext _galleryContext;

        public CardInfoSendGiftInteractor(ILoadAlbumCommand loadAlbumCommand, ICollectionInfo collectionInfo, IGalleryContext galleryContext) {
            _loadAlbumCommand = loadAlbumCommand;
            _collectionInfo = collectionInfo;
            _galleryContext = galleryContext;
        }

        /// <summary>
        /// Read from the collection info each time it is accessed.
        /// </summary>
        public int CurrentIteration => _collectionInfo.IterationId;


        public async Task<Unit> UpdateState(int albumId, int iteration) {
            await _loadAlbumCommand.Execute(albumId, iteration, true,false, _galleryContext.AggregatedState);
            return Unit.Nothing;
        }
    }
}
