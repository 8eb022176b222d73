/*
 * Loads the shiny album state for an album id, returning a task of AlbumState.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface ILoadShinyAlbumCommand
    {
        Task<AlbumState> Execute(int albumId);
    }
}
