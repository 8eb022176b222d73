/*
 * Reports flags for rewards, coins, picks, purchases and unpicked prizes, and refreshes the state
 * asynchronously with a bool result.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using System.Threading.Tasks;

    public interface IPuzzleMinigameInteractor
    {
        bool HasReward { get; }

        bool HasCoins { get; }

        bool HasPicks { get; }

        bool HasPurchases { get; }

        bool HasNonPickedPrizes { get; }

        Task<bool> UpdateState();
    }
}
