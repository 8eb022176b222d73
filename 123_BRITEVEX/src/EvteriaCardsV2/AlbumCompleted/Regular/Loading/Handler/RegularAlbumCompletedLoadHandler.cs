/*
 * Records each completed album passed in during loading into the regular completed-album storage,
 * which is the interface the router interactor later reads.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Handler;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Loading.Handler
{
    internal class RegularAlbumCompletedLoadHandler : IRegularAlbumCompletedLoadHandler
    {
        private readonly IRegularAlbumCompletedStorage _albumCompletedStorage;

        public RegularAlbumCompletedLoadHandler(IRegularAlbumCompletedStorage albumCompletedStorage)
        {
            _albumCompletedStorage = albumCompletedStorage;
        }

        /// <summary>
        /// Never rejects an album: it stores the album and reports true.
        /// </summary>
        public bool HandleCompletedAlbum(AlbumCompletedInfo completedAlbum)
        {
            _albumCompletedStorage.AddCompletedAlbum(completedAlbum);
            return true;
        }
    }
}
