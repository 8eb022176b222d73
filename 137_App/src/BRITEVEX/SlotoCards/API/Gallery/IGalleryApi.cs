using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCards.API.Gallery
{
    /// <summary>
    /// The legacy album collection as the collectibles server sends it (the "collection" endpoint).
    /// </summary>
    public interface IGalleryApi
    {
        Task<AlbumCollectionDto> GetAlbumCollection();
    }
}
