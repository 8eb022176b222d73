/*
 * Looks up album information asynchronously by numeric album id, returning a task of AlbumInfo.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface IAlbumInfoProvider
    {
        Task<AlbumInfo> GetAlbumInfo(int albumId);
    }
}
