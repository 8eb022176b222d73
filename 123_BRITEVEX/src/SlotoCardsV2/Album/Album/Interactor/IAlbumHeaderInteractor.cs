/*
 * Supplies the album header with its album id and logo URL, and with completion and coin reward
 * for the regular album. The shinable case has async completion and reward queries, plus a
 * synchronous IsShinable check.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    public interface IAlbumHeaderInteractor
    {
        int AlbumId { get; }
        bool IsAlbumCompleted();
        Task<bool> IsShinableAlbumCompleted();
        double GetAlbumCoinsReward();
        Task<double> GetShinableAlbumReward();
        bool IsShinable();
        string LogoUrl { get; }
    }
}
