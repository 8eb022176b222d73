/*
 * Wraps a sequence of album infos, kept exactly as passed and not copied.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class AlbumCollection
    {
        public AlbumCollection(IEnumerable<AlbumInfo> albums)
        {
            Albums = albums;
        }

        public IEnumerable<AlbumInfo> Albums { get; }
    }
}
