/*
 * Loads the current album's state asynchronously; forceUpdate and useClosedAlbums both default to
 * false.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface ILoadCurrentAlbumCommand
    {
        Task<AlbumState> Execute(bool forceUpdate = false, bool useClosedAlbums = false);
    }
}
