/*
 * Prepares the album data under a stop token and reports whether it succeeded.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Interactor
{
    public interface ISlotoCardsWallAskPrepareDataInteractor
    {
        Task<bool> PrepareAlbumData(CancellationToken stopToken);
    }
}
