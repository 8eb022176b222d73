/*
 * Supplies the album menu with the current album id and iteration and whether to show the album
 * cover, and fetches the cover URL and history count asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    public interface IAlbumMenuInteractor
    {
        int CurrentAlbumId { get; }
        int CurrentAlbumIteration { get; }
        bool ShouldShowAlbumCover { get; }

        Task<string> GetAlbumCoverUrl();
        Task<int> GetHistoryCount();
    }
}
