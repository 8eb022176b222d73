using System.Collections.Generic;

namespace BRITEVEX.SlotoCards.Model
{
    /// <summary>
    /// The player's archived (past) legacy albums, by id. Empty is the archive with none.
    /// </summary>
    public class ArchiveModel
    {
        public static readonly ArchiveModel Empty = new ArchiveModel(new int[0]);

        public ArchiveModel(IReadOnlyList<int> albumIds)
        {
            AlbumIds = albumIds;
        }

        public IReadOnlyList<int> AlbumIds { get; }

        public bool HasAlbums => AlbumIds.Count > 0;
    }
}
