/*
 * Gives Wos routing the current album id, collection id and archive flag, and fetches shiny album
 * info asynchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.Wos;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Interactor
{
    public interface IAlbumWosRouterInteractor
    {
        Task<WosShinyAlbumInfo> GetShinyAlbumInfo();
        int AlbumId { get; }
        int CollectionId { get; }
        bool IsArchive { get; }
    }
}
