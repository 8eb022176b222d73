/*
 * Runs the reward animation for a coin total and benefit view data, and it can be cancelled.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Completion.Presenter
{
    using System.Threading;
    using System.Threading.Tasks;
    using Benefits.View;

    public interface IPuzzleGameRewardAnimator
    {
        /// <summary>
        /// The separator flag defaults to false, so callers that omit it get no separators.
        /// </summary>
        Task Animate(long totalCoins, PuzzleGameBenefitViewData[] benefitsViewData, CancellationToken cancellationToken, bool isBenefitsWithSeparator = false);
    }
}
