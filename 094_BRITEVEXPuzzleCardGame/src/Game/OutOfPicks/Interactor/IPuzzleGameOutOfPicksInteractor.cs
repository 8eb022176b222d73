/*
 * Contract for the out-of-picks logic: three boolean flags, a gems-availability check, and two
 * asynchronous calls keyed by skin type that fetch ExtraPicksInfo or buy extra picks, the latter
 * yielding an int.
 */
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor
{
    public interface IPuzzleGameOutOfPicksInteractor
    {
        bool HasAnyReward { get; }
        bool HasPurchases { get; }
        bool HasPaidPicks { get; }
        bool IsGemsAvailable();
        Task<ExtraPicksInfo> GetExtraPicksInfo(PuzzleGameSkinType skinType);
        Task<int> BuyExtraPicks(PuzzleGameSkinType skinType);
    }
}
