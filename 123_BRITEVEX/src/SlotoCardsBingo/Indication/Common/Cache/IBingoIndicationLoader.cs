/*
 * Loads the bingo board DTO asynchronously. It takes a flag that allows a cache load and a float
 * time-to-live in milliseconds.
 */
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Cache
{
	public interface IBingoIndicationLoader
	{
        Task<BingoBoardDto> LoadBingoBoard(CancellationToken disposeToken, bool canLoadFromCache, float timeToLiveCacheMillis);
    }
}
