/*
 * One cancellable call that loads the board state into a cache and returns the resulting
 * BingoState.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Cache.Interactor
{
    public interface IBingoCacheInteractor
    {
        Task<BingoState> LoadBingoBoardStateToCache(CancellationToken token);
    }
}
