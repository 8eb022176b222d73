/*
 * Archive lookups: fetch the archived album infos, ask whether an album id supports archiving, and
 * check, with cancellation, whether that album is archived.
 */
using BRITEVEX.SlotoCardsV2.Album.Archive.Model;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Provider
{
    public interface IArchivedAlbumsProvider
    {
        Task<ArchivedAlbumsInfo> GetArchivedAlbumInfos();
        Task<bool> IsArchiveSupported(int albumId);
        Task<bool> IsAlbumArchived(int albumId, CancellationToken cancellationToken);
    }
}
