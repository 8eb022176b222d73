/*
 * Exposes the regular album's state and resolves its cover URL and two background URLs. Each Get
 * passes the album id and iteration from that state to the dynamic assets provider. Id and
 * iteration are read at call time, so every request uses the state's current value, and State must
 * already hold a value before any Get call.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    public class AlbumBgInteractor : IAlbumBgInteractor
    {
        private readonly ICollectionAlbumStorage _storage;
        private readonly IAlbumDynamicAssetsProvider _assetsProvider;

        public AlbumBgInteractor(ICollectionAlbumStorage storage, IAlbumDynamicAssetsProvider assetsProvider)
        {
            _storage = storage;
            _assetsProvider = assetsProvider;
        }

        public IReadOnlyProperty<AlbumState> State => _storage.RegularAlbumStorage.State;

        private int AlbumId => _storage.RegularAlbumStorage.State.Value.Id;
        private int Iteration => _storage.RegularAlbumStorage.State.Value.Iteration;

        public Task<string> GetCoverUrl()
        {
            return _assetsProvider.GetAlbumCoverUrl(AlbumId, Iteration);
        }

        public Task<string> GetPrimaryBgUrl()
        {
            return _assetsProvider.GetPrimaryAlbumBgUrl(AlbumId, Iteration);
        }

        public Task<string> GetSecondaryBgUrl()
        {
            return _assetsProvider.GetSecondaryAlbumBgUrl(AlbumId, Iteration);
        }
    }
}
