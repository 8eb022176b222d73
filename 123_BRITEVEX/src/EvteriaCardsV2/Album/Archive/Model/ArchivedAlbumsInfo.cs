/*
 * Wraps the albums the provider returns, already filtered and ordered by album id.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Model
{
    public class ArchivedAlbumsInfo
    {
        public ArchivedAlbumsInfo(IEnumerable<ArchivedAlbumInfo> albums)
        {
            ArchivedAlbums = albums;
        }

        public IEnumerable<ArchivedAlbumInfo> ArchivedAlbums { get; }
    }
}
