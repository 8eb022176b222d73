/*
 * Service-level pair of asynchronous calls, keyed by skin type, that buy extra picks (yielding an
 * int) or fetch ExtraPicksInfo.
 */
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Service
{
    public interface IPuzzleCardGameExtraPicksService
    {
        Task<int> BuyExtraPicks(PuzzleGameSkinType skinType);
        Task<ExtraPicksInfo> GetExtraPicksInfo(PuzzleGameSkinType skinType);
    }
}
