/*
 * Supplies the router with the regular completed albums held in storage.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Router.Interactor
{
    internal class AlbumCompletedRegularRouterInteractor : IAlbumCompletedRegularRouterInteractor
    {
        private readonly IRegularAlbumCompletedStorage _albumCompletedStorage;

        public AlbumCompletedRegularRouterInteractor(IRegularAlbumCompletedStorage albumCompletedStorage)
        {
            _albumCompletedStorage = albumCompletedStorage;
        }

        public AlbumCompletedInfo[] GetRegularCompletedAlbums()
        {
            // ToArray copies the collection, so the router loops over a fixed snapshot even if the
            // storage gains albums meanwhile.
            return _albumCompletedStorage.CompletedAlbumsInfo.ToArray();
        }
    }
}
