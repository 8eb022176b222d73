/*
 * Builds a summary of an album id: its name, whether it is known, and when it expires. The name
 * comes from the album state loaded by id. The info comes from storage's current album, or from
 * the gallery collection when the current album is missing or has another id. Either await returns
 * null if cancellation was requested after it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetAlbumInfoCommand: IGetAlbumInfoCommand
    {
        private readonly ILoadAlbumCommand _loadAlbumCommand;
        private readonly IAlbumsStorageMutable _storage;
        private readonly IGalleryService _service;

        public GetAlbumInfoCommand( ILoadAlbumCommand loadAlbumCommand,
            IAlbumsStorageMutable storage,
            IGalleryService service )
        {
            _loadAlbumCommand = loadAlbumCommand;
            _storage = storage;
            _service = service;
        }

        public async Task< AlbumInfoSummary > Execute( int albumId, CancellationToken cancellationToken )
        {
            // The current album is read before the load runs, so any change the load makes to
            // storage is not seen here.
            AlbumInfo albumInfo = _storage.CurrentAlbum;

            AlbumState albumState = await _loadAlbumCommand.Execute( albumId, -1, false, false, false );
            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            if (albumInfo == null || albumInfo.Id != albumId)
            {
                AlbumCollection collection = await _service.GetAlbumCollection();
                if (cancellationToken.IsCancellationRequested)
                {
                    return null;
                }

                if (collection != null)
                {
                    // If no album in the collection matches, albumInfo becomes null and the state
                    // is Unknown.
                    albumInfo = collection.Albums.FirstOrDefault( a => a.Id == albumId );
                }
            }

            string name = albumState?.Config?.Name;
            AlbumInfoState state = albumInfo != null && albumInfo.Id == albumId ? AlbumInfoState.Active : AlbumInfoState.Unknown;
            // Without album info the expire time falls back to the current UTC time, so an unknown
            // album appears to expire now.
            DateTime expireTime = (albumInfo?.ExpireTime ?? DateTime.UtcNow);

            return new AlbumInfoSummary( albumId, name, state, expireTime );
        }
    }
}
