/*
 * Fetches asynchronously the archived album infos offered for selection.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Archive.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Interactor
{
    public interface IArchivedAlbumSelectionInteractor
    {
        Task<ArchivedAlbumsInfo> GetAlbumInfos();
    }
}
