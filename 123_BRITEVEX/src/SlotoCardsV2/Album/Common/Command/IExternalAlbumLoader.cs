/*
 * Loads an album's state asynchronously by id; iteration defaults to -1, ignoreShiny to false and
 * isAlbumRunModelRequired to true.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface IExternalAlbumLoader
    {
        Task<AlbumState> LoadAlbum(int albumId, int iteration = -1, bool ignoreShiny = false, bool isAlbumRunModelRequired = true);
    }
}
