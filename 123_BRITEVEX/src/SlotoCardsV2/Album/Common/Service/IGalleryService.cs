/*
 * Fetches the gallery's whole album collection asynchronously as one AlbumCollection.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    public interface IGalleryService
    {
        Task<AlbumCollection> GetAlbumCollection();
    }
}
