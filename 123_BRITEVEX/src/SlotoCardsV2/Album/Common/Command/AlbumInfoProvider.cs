/*
 * Returns one album's info from the mutable album storage and fills that storage on demand. A miss
 * triggers a full info load, and the storage is then read again.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class AlbumInfoProvider : IAlbumInfoProvider
    {
        private readonly ILoadAlbumsInfoCommand _loadAlbumsInfoCommand;
        private readonly IAlbumsStorageMutable _storage;

        public AlbumInfoProvider(IAlbumsStorageMutable storage,
            ILoadAlbumsInfoCommand loadAlbumsInfoCommand)
        {
            _storage = storage;
            _loadAlbumsInfoCommand = loadAlbumsInfoCommand;
        }

        public async Task<AlbumInfo> GetAlbumInfo(int albumId)
        {
            // Even after the load, the second read can still be null when no info exists for
            // albumId, and that null is returned unchanged.
            if (_storage.GetAlbumInfo(albumId) == null)
            {
                await _loadAlbumsInfoCommand.LoadAlbumsInfo();
            }

            return _storage.GetAlbumInfo(albumId);
        }
    }
}
