/*
 * Builds an AlbumInfoSummary for one album id asynchronously, passing the caller's
 * CancellationToken through.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface IGetAlbumInfoCommand
    {
        Task<AlbumInfoSummary> Execute(int albumId, CancellationToken cancellationToken);
    }
}
