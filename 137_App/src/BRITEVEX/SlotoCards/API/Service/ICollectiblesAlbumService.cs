using System.Threading.Tasks;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.API.Service
{
    /// <summary>
    /// The legacy albums as the player holds them, loaded with as much of each card as the caller asks for.
    /// </summary>
    public interface ICollectiblesAlbumService
    {
        Task<AlbumModel> GetAlbum(int albumId, SlotoCardModelFullness fullness);
    }
}
